/*
 * Builds and runs the settings editor for a tank parameter. For discrete parameters it shows a
 * direct/inverse logic choice. For other parameters it shows a tank volume plus separate detection
 * setups for fillings and drains. The constructor fills the unit lists and lookup sources from the
 * passed parameter list, RestoreSettings pushes a TankSettings object into the controls, and
 * GetSettings reads the controls back into a new TankSettings. Both directions handle fillings and
 * drains step by step in the same order, and identify referenced parameters by index for base
 * parameters and by GUID otherwise. Event handlers keep visibility, enabled state and the computed
 * tolerance label in step with the selections, and RestoreSettings also calls several of them
 * directly so the layout matches the restored values.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    /// <summary>
    /// Параметр "Резервуар".
    /// </summary>
    public class TankUC : BasicItemUC
    {
        #region Objects

        /// <summary>
        /// Container released in Dispose, and only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl fillingsAny_PanelControl;
        private DevExpress.XtraEditors.SpinEdit fillingsTolerance_SpinEdit;
        private DevExpress.XtraEditors.LabelControl fillingsTolerance_LabelControl;
        private DevExpress.XtraEditors.LabelControl fillingsMinLevelChange_LabelControl;
        /// <summary>
        /// Choosing Off, Any or Excessive here decides which fillings panels and min-change
        /// controls detectionType_EditValueChanged shows.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit fillingsDetectionType_LookUpEdit;
        /// <summary>
        /// Norms panel for fillings, shown only for Excessive detection.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl fillingsExcessive_PanelControl;
        private DevExpress.XtraEditors.PanelControl fillingsDetectionType_PanelControl;
        private DevExpress.XtraEditors.LabelControl fillingsNormUnit_LabelControl;
        private DevExpress.XtraEditors.LabelControl fillingsNormWithParam_LabelControl;
        private DevExpress.XtraEditors.LabelControl fillingsNormWithoutParam_LabelControl;
        private DevExpress.XtraEditors.LabelControl fillingsNorm_2_LabelControl;
        private DevExpress.XtraEditors.LabelControl fillingsNorm_1_LabelControl;
        private DevExpress.XtraEditors.SpinEdit fillingsNormWithParam_2_SpinEdit;
        private DevExpress.XtraEditors.SpinEdit fillingsNormWithParam_1_SpinEdit;
        private DevExpress.XtraEditors.SpinEdit fillingsNorm_2_SpinEdit;
        private DevExpress.XtraEditors.SpinEdit fillingsNorm_1_SpinEdit;
        private DevExpress.XtraEditors.LookUpEdit fillingsNormParam_LookUpEdit;
        /// <summary>
        /// Toggles the fillings norm parameter lookup and the with-parameter norm column through
        /// fillingsNormParam_CheckEdit_CheckedChanged.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit fillingsNormParam_CheckEdit;
        /// <summary>
        /// Norms panel for drains, shown only for Excessive detection.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl drainsExcessive_PanelControl;
        private DevExpress.XtraEditors.LookUpEdit drainsNormParam_LookUpEdit;
        private DevExpress.XtraEditors.CheckEdit drainsNormParam_CheckEdit;
        private DevExpress.XtraEditors.SpinEdit drainsNormWithParam_2_SpinEdit;
        private DevExpress.XtraEditors.SpinEdit drainsNormWithParam_1_SpinEdit;
        private DevExpress.XtraEditors.SpinEdit drainsNorm_2_SpinEdit;
        private DevExpress.XtraEditors.SpinEdit drainsNorm_1_SpinEdit;
        private DevExpress.XtraEditors.LabelControl drainsNormWithParam_LabelControl;
        private DevExpress.XtraEditors.LabelControl drainsNormWithoutParam_LabelControl;
        private DevExpress.XtraEditors.LabelControl drainsNorm_2_LabelControl;
        private DevExpress.XtraEditors.LabelControl drainsNorm_1_LabelControl;
        private DevExpress.XtraEditors.LabelControl drainsNormUnit_LabelControl;
        private DevExpress.XtraEditors.PanelControl drainsAny_PanelControl;
        private DevExpress.XtraEditors.SpinEdit drainsTolerance_SpinEdit;
        private DevExpress.XtraEditors.LabelControl drainsTolerance_LabelControl;
        private DevExpress.XtraEditors.PanelControl drainsDetectionType_PanelControl;
        private DevExpress.XtraEditors.LookUpEdit drainsDetectionType_LookUpEdit;
        private DevExpress.XtraEditors.LabelControl drainsMinLevelChange_LabelControl;
        /// <summary>
        /// Unit choice for fillings norm 1, filled from the full unit list. Its selected index is
        /// stored in the settings, and indexes above 2 stand for flow-rate parameters.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit fillingsNormUnit_1_ComboBoxEdit;
        /// <summary>
        /// Unit choice for fillings norm 2, filled from the list without the per-100-km unit, so
        /// flow-rate parameters start at index 2 here.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit fillingsNormUnit_2_ComboBoxEdit;
        private DevExpress.XtraEditors.ComboBoxEdit drainsNormUnit_1_ComboBoxEdit;
        private DevExpress.XtraEditors.ComboBoxEdit drainsNormUnit_2_ComboBoxEdit;
        /// <summary>
        /// Minimum level change for fillings. GetSettings reads it as a decimal, and it feeds the
        /// tolerance computation.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit fillingsMinLevelChange_SpinEdit;
        private DevExpress.XtraEditors.SpinEdit drainsMinLevelChange_SpinEdit;
        private DevExpress.XtraEditors.LabelControl param_LabelControl;
        private DevExpress.XtraEditors.LabelControl tankVolume_LabelControl;
        /// <summary>
        /// Forms a radio pair with directLogic_CheckEdit through the shared RadioGroupIndex. Only
        /// the direct button's state is saved.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit inverseLogic_CheckEdit;
        private DevExpress.XtraEditors.CheckEdit directLogic_CheckEdit;
        private DevExpress.XtraEditors.LabelControl logic_LabelControl;
        /// <summary>
        /// Tank volume editor. RestoreSettings initialises it before use, and GetSettings casts its
        /// EditValue to ValueOrReestrParam.
        /// </summary>
        private ValueOrReestrPopupContainer tankVolume_ValueOrReestrPopupContainer;
        private DevExpress.XtraEditors.CheckEdit fillingsTolerance_CheckEdit;
        private DevExpress.XtraEditors.CheckEdit drainsTolerance_CheckEdit;
        private DevExpress.XtraEditors.GroupControl drains_GroupControl;
        private DevExpress.XtraEditors.GroupControl fillings_GroupControl;
        /// <summary>
        /// Hosts both the fillings and the drains groups, and is hidden as a whole for discrete
        /// parameters.
        /// </summary>
        private DevExpress.XtraEditors.XtraScrollableControl detection_XtraScrollableControl;
        /// <summary>
        /// Sign rule for back changes when detecting raises. Slight makes the displayed tolerance
        /// negative.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit tolerantBackChangeSignForRaising_LookUpEdit;
        /// <summary>
        /// Shows the computed tolerance amount for fillings, as set by
        /// fillingsTolerance_EditValueChanged.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl fillingsToleranceValue_LabelControl;
        private DevExpress.XtraEditors.LabelControl drainsToleranceValue_LabelControl;
        private DevExpress.XtraEditors.LookUpEdit tolerantBackChangeSignForLowering_LookUpEdit;
        private DevExpress.XtraEditors.LabelControl drainsMinLevelChangeUnit_LabelControl;
        private DevExpress.XtraEditors.LabelControl fillingsMinLevelChangeUnit_LabelControl;

        #endregion

        #region Translatable

        #region Lookup Edit Items

        /// <summary>
        /// Типы определения изменений уровня.
        /// </summary>            
        [Translatable]
        public GarraTix.LookUpEditItem[] detectionTypeLookUpEditItems =
            new GarraTix.LookUpEditItem[]
            {
                new GarraTix.LookUpEditItem(ChangesDetectionType.Off,  "Не определять"),
                new GarraTix.LookUpEditItem(ChangesDetectionType.Any, "Любое"),
                new GarraTix.LookUpEditItem(ChangesDetectionType.Excessive, "Сверх допустимого")
            };

        /// <summary>
        /// Типы знаков обратных изменений для их учета при определении повышения уровня.
        /// </summary>            
        [Translatable]
        public GarraTix.LookUpEditItem[] tolerantBackChangeSignForRaisingLookUpEditItems =
            new GarraTix.LookUpEditItem[]
            {
                new GarraTix.LookUpEditItem(TolerantBackChangeType.Back,  "Любые"),
                new GarraTix.LookUpEditItem(TolerantBackChangeType.Slight, "Отрицательные не более допустимого")
            };

        /// <summary>
        /// Типы знаков обратных изменений для их учета при определении понижения уровня.
        /// </summary>            
        [Translatable]
        public GarraTix.LookUpEditItem[] tolerantBackChangeSignForLoweringLookUpEditItems =
            new GarraTix.LookUpEditItem[]
            {
                new GarraTix.LookUpEditItem(TolerantBackChangeType.Back,  "Любые"),
                new GarraTix.LookUpEditItem(TolerantBackChangeType.Slight, "Положительные не более допустимого")
            };

        #endregion

        #endregion

        #region Fields
        /// <summary>
        /// Список параметров расхода
        /// </summary>
        private readonly System.Collections.Generic.List<DesignerParamExpression> flowRateParamExpressions =
            new System.Collections.Generic.List<DesignerParamExpression>();

        /// <summary>
        /// Список возможных единиц нормы
        /// </summary>
        private readonly System.Collections.Generic.List<string> cosmicCalcUnitsList =
            new System.Collections.Generic.List<string>();

        /// <summary>
        /// Список возможных единиц нормы без единиц на 100 км
        /// </summary>
        private readonly System.Collections.Generic.List<string> lengthUnitsList =
            new System.Collections.Generic.List<string>();
        #endregion
        #region Constructors
        /// <summary>
        /// Конструктор класса TankUC
        /// </summary>
        public TankUC()
        {
            // Builds only the visual controls: the unit lists stay empty and no lookup receives a
            // data source.
            InitializeComponent();
        }

        /// <summary>
        /// Конструктор класса TankUC
        /// </summary>
        /// <param name="_baseShellProvider">Базовая оболочка</param>
        /// <param name="_CurrGuid">GUID текущего устройства</param>
        /// <param name="ParamsList">Список параметров</param>
        /// <param name="_currParam">Текущий обрабатываемый параметр</param>
        public TankUC(IZennoDor _baseShellProvider, Guid _CurrGuid, System.Collections.Generic.List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {            
            // The controls must exist before any of the setup below touches them.
            InitializeComponent();

            // получить список параметров расхода
            flowRateParamExpressions.AddRange(GetDesignerParamExpressionList(ParamsList, ParamGroupType.FlowRate));                 
            
            // заполнить список возможных единиц нормы
            cosmicCalcUnitsList.Add(langMan.str_None);
            // Order matters: None, litres per hour and litres per 100 km occupy indexes 0, 1 and
            // 2, and GetSettings and RestoreSettings rely on these fixed positions.
            cosmicCalcUnitsList.Add(langMan.str_LitresPerHour);
            cosmicCalcUnitsList.Add(langMan.str_LitresPer100km);
            // Each flow-rate parameter adds one unit text of the form litres/header, and the
            // filters later match parameters by rebuilding this same text. Example with flow-rate
            // parameters A and B: the full list is None, L/h, L/100km, L/A, L/B, and the filtered
            // list made below is None, L/h, L/A, L/B.
            foreach (DesignerParamExpression paramExpression in flowRateParamExpressions)            
                cosmicCalcUnitsList.Add(langMan.str_Litres + "/" + DesignerParam.MakeParamHeader(paramExpression));
            
            // получить список единиц без единиц на 100 км
            lengthUnitsList = cosmicCalcUnitsList.Where(Filter_LengthUnit).ToList();

            // заполнить список выбора базового параметра
            paramSelector.SetParamExpressions(GetBaseParamExpressionList(ParamsList, baseShellProvider, paramFilter));

            // The main parameter field cannot be typed into and accepts base parameters only.
            ContainerEditParam.Properties.ReadOnly = true;
            ContainerEditParam.Properties.UseBaseParamsOnly = true;

            // сбросить признаки изменения
            CurrParamDirty = false;
            // Both change flags are cleared here, and the control setup that follows runs after
            // this reset.
            Dirty = false;            

            // --- настроить контролы для выбора типа определения изменений ---
            fillingsDetectionType_LookUpEdit.Properties.DataSource = detectionTypeLookUpEditItems;
            // Drop-down height equals the item count, so all three detection types show without
            // scrolling.
            fillingsDetectionType_LookUpEdit.Properties.DropDownRows = detectionTypeLookUpEditItems.Length;
            // Direct call with null event args. The handler ignores them and returns at once while
            // EditValue is not yet a ChangesDetectionType.
            detectionType_EditValueChanged(fillingsDetectionType_LookUpEdit, null);

            drainsDetectionType_LookUpEdit.Properties.DataSource = detectionTypeLookUpEditItems;
            drainsDetectionType_LookUpEdit.Properties.DropDownRows = detectionTypeLookUpEditItems.Length;
            detectionType_EditValueChanged(drainsDetectionType_LookUpEdit, null);

            // --- настроить контролы для выбора учитываемых параметров ---
            fillingsNormParam_LookUpEdit.Properties.DataSource =
                GetParamExpressionList(ParamsList, baseShellProvider, paramFilter).OfType<DesignerParamExpression>();
            // Each norm parameter lookup gets its own sequence from a separate call. Because the
            // lookups use ParamGuid as value member, their EditValue is a Guid.
            drainsNormParam_LookUpEdit.Properties.DataSource =
                GetParamExpressionList(ParamsList, baseShellProvider, paramFilter).OfType<DesignerParamExpression>();

            // --- настроить контролы для выбора знака обратных изменений ---
            tolerantBackChangeSignForRaising_LookUpEdit.Properties.DataSource = tolerantBackChangeSignForRaisingLookUpEditItems;
            tolerantBackChangeSignForRaising_LookUpEdit.Properties.DropDownRows = tolerantBackChangeSignForRaisingLookUpEditItems.Length;
            // Back is the default sign rule for raises and matches the first item of its list.
            tolerantBackChangeSignForRaising_LookUpEdit.EditValue = TolerantBackChangeType.Back;

            tolerantBackChangeSignForLowering_LookUpEdit.Properties.DataSource = tolerantBackChangeSignForLoweringLookUpEditItems;
            tolerantBackChangeSignForLowering_LookUpEdit.Properties.DropDownRows = tolerantBackChangeSignForLoweringLookUpEditItems.Length;
            // Same default sign rule for lowering.
            tolerantBackChangeSignForLowering_LookUpEdit.EditValue = TolerantBackChangeType.Back;

            // --- настроить контролы: единицы норм ---
            fillingsNormUnit_1_ComboBoxEdit.Properties.Items.AddRange(cosmicCalcUnitsList);
            // Index 0 is the None entry added first. With it selected, the SelectedIndexChanged
            // handler disables the norm 1 spin edits.
            fillingsNormUnit_1_ComboBoxEdit.SelectedIndex = 0;  // выбираем None

            // Norm 2 uses the list without the per-100-km unit, so its indexes differ from norm 1
            // from position 2 on.
            fillingsNormUnit_2_ComboBoxEdit.Properties.Items.AddRange(lengthUnitsList);
            fillingsNormUnit_2_ComboBoxEdit.SelectedIndex = 0;  // выбираем None

            drainsNormUnit_1_ComboBoxEdit.Properties.Items.AddRange(cosmicCalcUnitsList);
            drainsNormUnit_1_ComboBoxEdit.SelectedIndex = 0;  // выбираем None

            drainsNormUnit_2_ComboBoxEdit.Properties.Items.AddRange(lengthUnitsList);
            drainsNormUnit_2_ComboBoxEdit.SelectedIndex = 0;  // выбираем None            

            // TankUC_Load is also wired to Load in InitializeComponent. The default detection
            // types are therefore applied when the control loads and again each time a base
            // parameter is selected.
            OnSelectBaseParam += new OnSelectBaseParamDelegate(TankUC_Load);
        }
        #endregion
        #region Methods
        /// <summary>
        /// Выставить типы определения изменений по умолчанию.
        /// </summary>
        /// <param name="sender">Источник события</param>
        /// <param name="e">Аргумент события</param>
        private void TankUC_Load(object sender, EventArgs e)
        {
            // Assigning EditValue raises the wired EditValueChanged handler when the value
            // actually changes, which shows the Any panel for fillings.
            fillingsDetectionType_LookUpEdit.EditValue = ChangesDetectionType.Any;
            // Drains default to Off, which hides their panels and min-change controls.
            drainsDetectionType_LookUpEdit.EditValue = ChangesDetectionType.Off;
        }

        /// <summary>
        /// Показать контролы в зависимости от того, дискретный ли текущий параметр.
        /// </summary>
        private void UpdateDiscreteControls()
        {
            // With no current parameter, the visibility stays as it was.
            if (CurrParam != null)
            {
                // Discrete parameters hide the volume and the whole detection area, and show the
                // direct/inverse logic choice instead.
                if (CurrParam.GroupType.HasFlag(AGInfoGroupType.Discrete))
                {
                    tankVolume_LabelControl.Visible =
                        tankVolume_ValueOrReestrPopupContainer.Visible =
                        detection_XtraScrollableControl.Visible = false;
                    logic_LabelControl.Visible =
                        directLogic_CheckEdit.Visible =
                        inverseLogic_CheckEdit.Visible = true;
                    // The early return keeps the non-discrete layout below from overriding this
                    // one.
                    return;
                }

                tankVolume_LabelControl.Visible =
                    tankVolume_ValueOrReestrPopupContainer.Visible =
                    detection_XtraScrollableControl.Visible = true;
                logic_LabelControl.Visible =
                    directLogic_CheckEdit.Visible =
                    inverseLogic_CheckEdit.Visible = false;
            }
        }

        /// <summary>
        /// Возвращает настройку.
        /// </summary>
        public override BasicSettings GetSettings()
        {
            // --- создать экземпляр настройки ---
            var settings = new TankSettings();

            // параметр резервуара
            DesignerParamExpression paramExpression = CurrParam;
            // Without a current parameter, ParamType, ParamIndex and ParamGuid keep the values
            // TankSettings starts with.
            if (paramExpression != null)
            {
                settings.ParamType = paramExpression.ParamType;

                // Base parameters are identified by index and all others by GUID, so only one of
                // the two fields is filled.
                if (paramExpression.ParamType == ParamType.BaseParam)
                    settings.ParamIndex = paramExpression.ParamIndex;
                else
                    settings.ParamGuid = paramExpression.ParamGuid;
            }

            // Caption and comment come from fields rather than from any control in this class.
            settings.Caption = paramCaption;
            settings.Comment = paramComment;
            // Direct cast, so the popup value must be a ValueOrReestrParam or null.
            settings.TankVolume = (ValueOrReestrParam)tankVolume_ValueOrReestrPopupContainer.EditValue;

            // IsDiscrete is written only when a parameter is selected.
            if (CurrParam != null)
                settings.IsDiscrete = CurrParam.GroupType.HasFlag(AGInfoGroupType.Discrete);

            // Only the direct radio state is saved, and RestoreSettings sets the inverse button to
            // its complement.
            settings.DiscreteDirectLogic = directLogic_CheckEdit.Checked;

            // ---------------------------------------------
            // ЗАПРАВКИ

            settings.DetectionType_Fillings = fillingsDetectionType_LookUpEdit.EditValue is ChangesDetectionType
                ? (ChangesDetectionType)fillingsDetectionType_LookUpEdit.EditValue
                : ChangesDetectionType.Off;
            // The decimal passes through float before reaching double, so the stored value has
            // float precision; for example, 0.1 becomes about 0.100000001.
            settings.MinLevelChange_Fillings = (double)(float)(decimal)fillingsMinLevelChange_SpinEdit.EditValue;
            // The tolerance percentage, 0 to 20 by the spin edit limits, is stored as entered,
            // without dividing by 100.
            settings.Tolerance_Fillings = Convert.ToDouble((decimal)fillingsTolerance_SpinEdit.EditValue);
            // This cast needs the lookup to hold a TolerantBackChangeType, and AllowNullInput is
            // off for this lookup.
            settings.TolerantBackChangeSign_Raising =
               (TolerantBackChangeType)tolerantBackChangeSignForRaising_LookUpEdit.EditValue;
            settings.ToleranceEnabled_Fillings = fillingsTolerance_CheckEdit.Checked;
            // The flag is saved even when the norm parameter lookup is empty.
            settings.NormParamEnabled_Fillings = fillingsNormParam_CheckEdit.Checked;

            DesignerParamExpression fillingsNormParamExpression = null;
            // The lookup value is the chosen parameter's GUID. The expression itself is found
            // again in a freshly built list through Filter_FillingsNormParam.
            if (fillingsNormParam_LookUpEdit.EditValue != null)
                fillingsNormParamExpression = GetParamExpressionList(paramsList, baseShellProvider, paramFilter)
                    .FirstOrDefault(Filter_FillingsNormParam);

            // If nothing matches, the norm parameter fields keep their starting values.
            if (fillingsNormParamExpression != null)
            {
                settings.NormParamType_Fillings = fillingsNormParamExpression.ParamType;
                if (fillingsNormParamExpression.ParamType == ParamType.BaseParam)
                    settings.NormParamIndex_Fillings = fillingsNormParamExpression.ParamIndex;
                else
                    settings.NormParamGuid_Fillings = fillingsNormParamExpression.ParamGuid;
            }

            // The raw combo index is stored: 0 is None, 1 litres per hour, 2 litres per 100 km,
            // and 3 and above one flow-rate parameter each.
            settings.NormUnit_1_Fillings = fillingsNormUnit_1_ComboBoxEdit.SelectedIndex;
            // Indexes above 2 name a flow-rate parameter. Its GUID is found by matching the combo
            // text against the rebuilt unit text in Filter_FillingsNormUnit_1, so with None, L/h,
            // L/100km, L/A, index 3 yields parameter A.
            if (fillingsNormUnit_1_ComboBoxEdit.SelectedIndex > 2)  // не None, л/ч и л/100км
            {
                DesignerParamExpression unitParamExpression1 = flowRateParamExpressions.FirstOrDefault(Filter_FillingsNormUnit_1);

                if (unitParamExpression1 != null)
                    settings.NormUnitParamGuid_1_Fillings = unitParamExpression1.ParamGuid;
            }

            // Norm 2 uses the list without litres per 100 km, so flow-rate parameters start at
            // index 2 here instead of 3.
            settings.NormUnit_2_Fillings = fillingsNormUnit_2_ComboBoxEdit.SelectedIndex;
            // Above 1 means a flow-rate parameter: with None, L/h, L/A, index 2 yields parameter
            // A.
            if (fillingsNormUnit_2_ComboBoxEdit.SelectedIndex > 1)  // не None и л/ч
            {
                DesignerParamExpression unitParamExpression2 = flowRateParamExpressions.FirstOrDefault(Filter_FillingsNormUnit_2);

                if (unitParamExpression2 != null)
                    settings.NormUnitParamGuid_2_Fillings = unitParamExpression2.ParamGuid;
            }

            // Norm values are stored whether or not their unit is None and their spin edits are
            // disabled.
            settings.Norm_1_Fillings = Convert.ToDouble((decimal)fillingsNorm_1_SpinEdit.EditValue);
            settings.NormWithParam_1_Fillings = Convert.ToDouble((decimal)fillingsNormWithParam_1_SpinEdit.EditValue);
            settings.Norm_2_Fillings = Convert.ToDouble((decimal)fillingsNorm_2_SpinEdit.EditValue);
            settings.NormWithParam_2_Fillings = Convert.ToDouble((decimal)fillingsNormWithParam_2_SpinEdit.EditValue);

            // ---------------------------------------------
            // СЛИВЫ

            settings.DetectionType_Drains = drainsDetectionType_LookUpEdit.EditValue is ChangesDetectionType
                ? (ChangesDetectionType)drainsDetectionType_LookUpEdit.EditValue
                : ChangesDetectionType.Off;
            // The drains block mirrors the fillings block above, using the lowering sign rule and
            // the drains controls.
            settings.MinLevelChange_Drains = (double)(float)(decimal)drainsMinLevelChange_SpinEdit.EditValue;
            settings.Tolerance_Drains = Convert.ToDouble((decimal)drainsTolerance_SpinEdit.EditValue);
            settings.TolerantBackChangeSign_Lowering =
                (TolerantBackChangeType)tolerantBackChangeSignForLowering_LookUpEdit.EditValue;
            settings.ToleranceEnabled_Drains = drainsTolerance_CheckEdit.Checked;
            settings.NormParamEnabled_Drains = drainsNormParam_CheckEdit.Checked;

            DesignerParamExpression drainsNormParamExpression = null;
            if (drainsNormParam_LookUpEdit.EditValue != null)
            {
                drainsNormParamExpression = GetParamExpressionList(paramsList, baseShellProvider, paramFilter)
                    .FirstOrDefault(Filter_DrainsNormParam);
            }

            if (drainsNormParamExpression != null)
            {
                settings.NormParamType_Drains = drainsNormParamExpression.ParamType;
                if (drainsNormParamExpression.ParamType == ParamType.BaseParam)
                    settings.NormParamIndex_Drains = drainsNormParamExpression.ParamIndex;
                else
                    settings.NormParamGuid_Drains = drainsNormParamExpression.ParamGuid;
            }

            settings.NormUnit_1_Drains = drainsNormUnit_1_ComboBoxEdit.SelectedIndex;
            // Same index rule as fillings norm 1: above 2 means a flow-rate parameter.
            if (drainsNormUnit_1_ComboBoxEdit.SelectedIndex > 2)  // не None, л/ч и л/100км
            {
                DesignerParamExpression unitParamExpression3 = flowRateParamExpressions.FirstOrDefault(Filter_DrainsNormUnit_1);

                if (unitParamExpression3 != null)
                    settings.NormUnitParamGuid_1_Drains = unitParamExpression3.ParamGuid;
            }

            settings.NormUnit_2_Drains = drainsNormUnit_2_ComboBoxEdit.SelectedIndex;
            // Same index rule as fillings norm 2: above 1 means a flow-rate parameter.
            if (drainsNormUnit_2_ComboBoxEdit.SelectedIndex > 1)  // не None и л/ч
            {
                DesignerParamExpression unitParamExpression4 = flowRateParamExpressions.FirstOrDefault(Filter_DrainsNormUnit_2);

                if (unitParamExpression4 != null)
                    settings.NormUnitParamGuid_2_Drains = unitParamExpression4.ParamGuid;
            }

            settings.Norm_1_Drains = Convert.ToDouble((decimal)drainsNorm_1_SpinEdit.EditValue);
            settings.NormWithParam_1_Drains = Convert.ToDouble((decimal)drainsNormWithParam_1_SpinEdit.EditValue);
            settings.Norm_2_Drains = Convert.ToDouble((decimal)drainsNorm_2_SpinEdit.EditValue);
            settings.NormWithParam_2_Drains = Convert.ToDouble((decimal)drainsNormWithParam_2_SpinEdit.EditValue);
            // A new TankSettings is built on every call, and the control keeps no reference to it.
            return settings;
        }

        /// <summary>
        /// Восстановить настройку.
        /// </summary>
        /// <param name="settings">Настройка.</param>
        public override void RestoreSettings(BasicSettings settings)
        {
            // --- настроить выбор объема резервуара ---
            tankVolume_ValueOrReestrPopupContainer.Init(baseShellProvider, CurrGuid, PropType.CM_group);
            // The volume editor is initialised before the type check, so it is set up even when
            // the settings are not TankSettings.
            tankVolume_ValueOrReestrPopupContainer.VisibilityMask = ParamsPackageVisibilityMask.PropertyButton;

            // --- получить расширенную настройку
            var tankSettings = settings as TankSettings;
            // Any other settings type leaves all the remaining controls untouched.
            if (tankSettings == null)
                return;

            // Visibility is read from the base settings object, not from the TankSettings cast.
            paramVisible_Edit.EditValue = settings.Param_Visible;
            
            // The main parameter is searched among base parameter expressions by index or GUID,
            // mirroring how GetSettings stored it.
            DesignerParamExpression paramExpression = tankSettings.ParamType == ParamType.BaseParam
                ? GetBaseParamExpressionList(paramsList, baseShellProvider, paramFilter)
                    .FirstOrDefault(p => p.ParamIndex == tankSettings.ParamIndex)
                : GetBaseParamExpressionList(paramsList, baseShellProvider, paramFilter)
                    .FirstOrDefault(p => p.ParamGuid == tankSettings.ParamGuid);
            // When the stored parameter is not found, CurrParam keeps its previous value.
            if (paramExpression != null)
            {
                CurrParam = paramExpression;              
            }

            paramCaption = tankSettings.Caption;
            paramComment = tankSettings.Comment;
            // Runs after CurrParam is set, so the discrete or non-discrete layout matches the
            // restored parameter.
            UpdateDiscreteControls();
            // Refreshes the main parameter field now that CurrParam may have changed.
            this.UpdateContainerEditParam();

            // Both radio buttons are set explicitly so exactly one of them is checked.
            directLogic_CheckEdit.Checked = tankSettings.DiscreteDirectLogic;
            inverseLogic_CheckEdit.Checked = !tankSettings.DiscreteDirectLogic;

            // The volume is assigned after the container was initialised at the top of this
            // method.
            tankVolume_ValueOrReestrPopupContainer.EditValue = tankSettings.TankVolume;
            tankVolume_ValueOrReestrPopupContainer.Refresh();

            // -----------------------------------
            // ЗАПРАВКИ

            fillingsDetectionType_LookUpEdit.EditValue = tankSettings.DetectionType_Fillings;
            // Called directly so the panels match the restored type even if assigning the value
            // raised no change event.
            detectionType_EditValueChanged(fillingsDetectionType_LookUpEdit, null);

            double minLevelChange = tankSettings.MinLevelChange_Fillings;
            fillingsMinLevelChange_SpinEdit.EditValue = minLevelChange.ToString();
            tolerantBackChangeSignForRaising_LookUpEdit.EditValue = tankSettings.TolerantBackChangeSign_Raising;
            fillingsTolerance_SpinEdit.EditValue = tankSettings.Tolerance_Fillings;
            fillingsTolerance_CheckEdit.Checked = tankSettings.ToleranceEnabled_Fillings;
            fillingsNormParam_CheckEdit.Checked = tankSettings.NormParamEnabled_Fillings;
            // The direct call applies the enabled and visibility state even when Checked did not
            // change.
            fillingsNormParam_CheckEdit_CheckedChanged(fillingsNormParam_CheckEdit, null);

            // Norm parameters are searched in the full parameter expression list, not only among
            // base ones, by index for base parameters and by GUID otherwise.
            DesignerParamExpression fillingsNormParamExpression = tankSettings.NormParamType_Fillings == ParamType.BaseParam
                ? GetParamExpressionList(paramsList, baseShellProvider, paramFilter)
                    .FirstOrDefault(p => p.ParamIndex == tankSettings.NormParamIndex_Fillings)
                : GetParamExpressionList(paramsList, baseShellProvider, paramFilter)
                    .FirstOrDefault(p => p.ParamGuid == tankSettings.NormParamGuid_Fillings);
            // The lookup's value member is ParamGuid, so the GUID selects the row. With no match,
            // the previous selection stays.
            if (fillingsNormParamExpression != null)
                fillingsNormParam_LookUpEdit.EditValue = fillingsNormParamExpression.ParamGuid;

            // Indexes 0 to 2 are the fixed entries and can be restored by position.
            if (tankSettings.NormUnit_1_Fillings < 3)
            {
                fillingsNormUnit_1_ComboBoxEdit.SelectedIndex = tankSettings.NormUnit_1_Fillings;
            }
            else
            {
                // Flow-rate units are restored by GUID and then by their rebuilt text, because
                // their index depends on the order of flow-rate parameters in the current list. If
                // that parameter is gone, the combo keeps its current selection.
                DesignerParamExpression unitParamExpression1 = flowRateParamExpressions
                    .FirstOrDefault(p => p.ParamGuid == tankSettings.NormUnitParamGuid_1_Fillings);
                if (unitParamExpression1 != null)
                    fillingsNormUnit_1_ComboBoxEdit.EditValue =
                        langMan.str_Litres + "/" + DesignerParam.MakeParamHeader(unitParamExpression1);
            }

            // The handler ignores its arguments, so nulls are passed. It enables or disables the
            // norm 1 fields for the restored unit.
            fillingsNormUnit_1_ComboBoxEdit_SelectedIndexChanged(null, null);

            // For norm 2 only indexes 0 and 1 are fixed, and flow-rate units start at 2.
            if (tankSettings.NormUnit_2_Fillings < 2)
            {
                fillingsNormUnit_2_ComboBoxEdit.SelectedIndex = tankSettings.NormUnit_2_Fillings;
            }
            else
            {
                DesignerParamExpression unitParamExpression2 = flowRateParamExpressions
                    .FirstOrDefault(p => p.ParamGuid == tankSettings.NormUnitParamGuid_2_Fillings);
                if (unitParamExpression2 != null)
                    fillingsNormUnit_2_ComboBoxEdit.EditValue =
                        langMan.str_Litres + "/" + DesignerParam.MakeParamHeader(unitParamExpression2);
            }

            fillingsNormUnit_2_ComboBoxEdit_SelectedIndexChanged(null, null);

            // Norm values are applied last, after the unit handlers have set the enabled state.
            fillingsNorm_1_SpinEdit.EditValue = tankSettings.Norm_1_Fillings;
            fillingsNormWithParam_1_SpinEdit.EditValue = tankSettings.NormWithParam_1_Fillings;
            fillingsNorm_2_SpinEdit.EditValue = tankSettings.Norm_2_Fillings;
            fillingsNormWithParam_2_SpinEdit.EditValue = tankSettings.NormWithParam_2_Fillings;

            // -----------------------------------
            // СЛИВЫ

            drainsDetectionType_LookUpEdit.EditValue = tankSettings.DetectionType_Drains;
            // Drains follow the same order as fillings above: detection type, min change, sign
            // rule, tolerance, norm parameter, units, then norm values.
            detectionType_EditValueChanged(drainsDetectionType_LookUpEdit, null);

            minLevelChange = tankSettings.MinLevelChange_Drains;
            drainsMinLevelChange_SpinEdit.EditValue = minLevelChange.ToString();
            tolerantBackChangeSignForLowering_LookUpEdit.EditValue = tankSettings.TolerantBackChangeSign_Lowering;
            drainsTolerance_SpinEdit.EditValue = tankSettings.Tolerance_Drains;
            drainsTolerance_CheckEdit.Checked = tankSettings.ToleranceEnabled_Drains;
            drainsNormParam_CheckEdit.Checked = tankSettings.NormParamEnabled_Drains;
            // Applies the drains norm parameter layout even when Checked did not change.
            drainsNormParam_CheckEdit_CheckedChanged(drainsNormParam_CheckEdit, null);

            // Same search as for fillings: base parameters by index, others by GUID, over the full
            // expression list.
            DesignerParamExpression drainsNormParamExpression = tankSettings.NormParamType_Drains == ParamType.BaseParam
                ? GetParamExpressionList(paramsList, baseShellProvider, paramFilter)
                    .FirstOrDefault(p => p.ParamIndex == tankSettings.NormParamIndex_Drains)
                : GetParamExpressionList(paramsList, baseShellProvider, paramFilter)
                    .FirstOrDefault(p => p.ParamGuid == tankSettings.NormParamGuid_Drains);
            if (drainsNormParamExpression != null)
                drainsNormParam_LookUpEdit.EditValue = drainsNormParamExpression.ParamGuid;

            // Same fixed-index rule as fillings norm 1: below 3 is restored by position.
            if (tankSettings.NormUnit_1_Drains < 3)
            {
                drainsNormUnit_1_ComboBoxEdit.SelectedIndex = tankSettings.NormUnit_1_Drains;
            }
            else
            {
                DesignerParamExpression unitParamExpression3 = flowRateParamExpressions
                    .FirstOrDefault(p => p.ParamGuid == tankSettings.NormUnitParamGuid_1_Drains);
                if (unitParamExpression3 != null)
                    drainsNormUnit_1_ComboBoxEdit.EditValue =
                        langMan.str_Litres + "/" + DesignerParam.MakeParamHeader(unitParamExpression3);
            }

            drainsNormUnit_1_ComboBoxEdit_SelectedIndexChanged(null, null);

            // Same fixed-index rule as fillings norm 2: below 2 is restored by position.
            if (tankSettings.NormUnit_2_Drains < 2)
            {
                drainsNormUnit_2_ComboBoxEdit.SelectedIndex = tankSettings.NormUnit_2_Drains;
            }
            else
            {
                DesignerParamExpression unitParamExpression4 = flowRateParamExpressions
                    .FirstOrDefault(p => p.ParamGuid == tankSettings.NormUnitParamGuid_2_Drains);
                if (unitParamExpression4 != null)
                    drainsNormUnit_2_ComboBoxEdit.EditValue =
                        langMan.str_Litres + "/" + DesignerParam.MakeParamHeader(unitParamExpression4);
            }

            drainsNormUnit_2_ComboBoxEdit_SelectedIndexChanged(null, null);

            drainsNorm_1_SpinEdit.EditValue = tankSettings.Norm_1_Drains;
            drainsNormWithParam_1_SpinEdit.EditValue = tankSettings.NormWithParam_1_Drains;
            drainsNorm_2_SpinEdit.EditValue = tankSettings.Norm_2_Drains;
            drainsNormWithParam_2_SpinEdit.EditValue = tankSettings.NormWithParam_2_Drains;
        }

        /// <summary>
        /// Фильтр единиц: исключает единицы на 100 км
        /// </summary>
        /// <param name="type">Единица нормы</param>        
        private bool Filter_LengthUnit(string type)
        {            
            // Drops only the exact litres-per-100-km text. The constructor uses it to derive the
            // norm 2 unit list.
            return type != langMan.str_LitresPer100km;
        }

        /// <summary>
        /// Поиск учитываемого параметра заправок по GUID
        /// </summary>
        /// <param name="expression">Выражение, содержащее параметр</param>
        private bool Filter_FillingsNormParam(DesignerParamExpression expression)
        {
            // Unboxes the lookup value as a Guid. GetSettings calls this only after checking that
            // the value is not null.
            return expression.ParamGuid == (Guid)fillingsNormParam_LookUpEdit.EditValue;
        }

        /// <summary>
        /// Поиск параметра первой единицы нормы заправок
        /// </summary>
        /// <param name="expression">Выражение, содержащее параметр</param>
        private bool Filter_FillingsNormUnit_1(DesignerParamExpression expression)
        {
            // A null combo value matches nothing. Otherwise the unit text is rebuilt for the
            // expression exactly as the constructor built the list items, and FirstOrDefault takes
            // the first expression whose text equals the selection.
            if (fillingsNormUnit_1_ComboBoxEdit.EditValue != null)
                return langMan.str_Litres + "/" + DesignerParam.MakeParamHeader(expression) ==
                       (string)fillingsNormUnit_1_ComboBoxEdit.EditValue;
            return false;
        }

        /// <summary>
        /// Поиск параметра второй единицы нормы заправок
        /// </summary>
        /// <param name="expression">Выражение, содержащее параметр</param>
        private bool Filter_FillingsNormUnit_2(DesignerParamExpression expression)
        {
            if (fillingsNormUnit_2_ComboBoxEdit.EditValue != null)
                return langMan.str_Litres + "/" + DesignerParam.MakeParamHeader(expression) ==
                       (string)fillingsNormUnit_2_ComboBoxEdit.EditValue;
            return false;
        }

        /// <summary>
        /// Поиск учитываемого параметра сливов по GUID
        /// </summary>
        /// <param name="expression">Выражение, содержащее параметр</param>
        private bool Filter_DrainsNormParam(DesignerParamExpression expression)
        {
            // Drains counterpart of Filter_FillingsNormParam, with the same Guid unboxing.
            return expression.ParamGuid == (Guid)drainsNormParam_LookUpEdit.EditValue;
        }

        /// <summary>
        /// Поиск параметра первой единицы нормы сливов
        /// </summary>
        /// <param name="expression">Выражение, содержащее параметр</param>
        private bool Filter_DrainsNormUnit_1(DesignerParamExpression expression)
        {
            // Drains counterpart of Filter_FillingsNormUnit_1: a null value matches nothing,
            // otherwise the rebuilt text must equal the selection.
            if (drainsNormUnit_1_ComboBoxEdit.EditValue != null)
                return langMan.str_Litres + "/" + DesignerParam.MakeParamHeader(expression) ==
                       (string)drainsNormUnit_1_ComboBoxEdit.EditValue;
            return false;
        }

        /// <summary>
        /// Поиск параметра второй единицы нормы сливов
        /// </summary>
        /// <param name="expression">Выражение, содержащее параметр</param>
        private bool Filter_DrainsNormUnit_2(DesignerParamExpression expression)
        {
            // Drains counterpart of Filter_FillingsNormUnit_2.
            if (drainsNormUnit_2_ComboBoxEdit.EditValue != null)
                return langMan.str_Litres + "/" + DesignerParam.MakeParamHeader(expression) ==
                       (string)drainsNormUnit_2_ComboBoxEdit.EditValue;
            return false;
        }
        #endregion Methods

        #region События контролов

        /// <summary>
        /// Изменение типа определения изменений уровня
        /// </summary>
        /// <param name="sender">Ссылка на источник события</param>
        /// <param name="e">Аргумент события e</param>
        private void detectionType_EditValueChanged(object sender, EventArgs e)
        {
            // Shared by both detection type lookups, with sender telling which group to update.
            // The cast requires the sender to be a LookUpEdit.
            var lookUpEdit = (LookUpEdit)sender;

            // Null or any other value type leaves the layout unchanged.
            if (!(lookUpEdit.EditValue is ChangesDetectionType))
                return;

            // A reference comparison picks the fillings or the drains group.
            if (sender == fillingsDetectionType_LookUpEdit)
            {
                switch ((ChangesDetectionType)fillingsDetectionType_LookUpEdit.EditValue)
                {
                    // Off hides both option panels and the min-change row.
                    case ChangesDetectionType.Off:
                        fillingsAny_PanelControl.Hide();
                        fillingsExcessive_PanelControl.Hide();
                        fillingsMinLevelChange_LabelControl.Visible = false;
                        fillingsMinLevelChange_SpinEdit.Visible = false;
                        fillingsMinLevelChangeUnit_LabelControl.Visible = false;
                        break;                        
                    // Any shows the tolerance panel. The min-change row is shown for both Any and
                    // Excessive.
                    case ChangesDetectionType.Any:
                        fillingsAny_PanelControl.Show();
                        fillingsExcessive_PanelControl.Hide();
                        fillingsMinLevelChange_LabelControl.Visible = true;
                        fillingsMinLevelChange_SpinEdit.Visible = true;
                        fillingsMinLevelChangeUnit_LabelControl.Visible = true;
                        break;
                    // Excessive shows the norms panel instead of the tolerance panel.
                    case ChangesDetectionType.Excessive:
                        fillingsExcessive_PanelControl.Show();
                        fillingsAny_PanelControl.Hide();
                        fillingsMinLevelChange_LabelControl.Visible = true;
                        fillingsMinLevelChange_SpinEdit.Visible = true;
                        fillingsMinLevelChangeUnit_LabelControl.Visible = true;
                        break;
                }
            }
            else if (sender == drainsDetectionType_LookUpEdit && drainsDetectionType_LookUpEdit.EditValue != null)
            {
                switch ((ChangesDetectionType)drainsDetectionType_LookUpEdit.EditValue)
                {
                    case ChangesDetectionType.Off:
                        drainsAny_PanelControl.Hide();
                        drainsExcessive_PanelControl.Hide();
                        drainsMinLevelChange_LabelControl.Visible = false;
                        drainsMinLevelChange_SpinEdit.Visible = false;
                        drainsMinLevelChangeUnit_LabelControl.Visible = false;
                        break;
                    case ChangesDetectionType.Any:
                        drainsAny_PanelControl.Show();
                        drainsExcessive_PanelControl.Hide();
                        drainsMinLevelChange_LabelControl.Visible = true;
                        drainsMinLevelChange_SpinEdit.Visible = true;
                        drainsMinLevelChangeUnit_LabelControl.Visible = true;
                        break;
                    case ChangesDetectionType.Excessive:
                        drainsExcessive_PanelControl.Show();
                        drainsAny_PanelControl.Hide();
                        drainsMinLevelChange_LabelControl.Visible = true;
                        drainsMinLevelChange_SpinEdit.Visible = true;
                        drainsMinLevelChangeUnit_LabelControl.Visible = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Включение учета параметра в нормах сливов.
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Параметр события.</param>
        private void drainsNormParam_CheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // When unchecked, this disables the parameter lookup and hides the Off/On column
            // labels and the with-parameter spin edits, leaving only the plain norm column.
            drainsNormParam_LookUpEdit.Enabled = drainsNormParam_CheckEdit.Checked;
            drainsNormWithoutParam_LabelControl.Visible =
                drainsNormWithParam_LabelControl.Visible = drainsNormParam_CheckEdit.Checked;
            drainsNormWithParam_1_SpinEdit.Visible =
                drainsNormWithParam_2_SpinEdit.Visible = drainsNormParam_CheckEdit.Checked;
        }

        /// <summary>
        /// Включение учета параметра в нормах заправок.
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Параметр события.</param>
        private void fillingsNormParam_CheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Fillings counterpart of the drains handler above.
            fillingsNormParam_LookUpEdit.Enabled = fillingsNormParam_CheckEdit.Checked;
            fillingsNormWithoutParam_LabelControl.Visible =
                fillingsNormWithParam_LabelControl.Visible = fillingsNormParam_CheckEdit.Checked;
            fillingsNormWithParam_1_SpinEdit.Visible =
                fillingsNormWithParam_2_SpinEdit.Visible = fillingsNormParam_CheckEdit.Checked;
        }

        /// <summary>
        /// Выбор первой единицы нормы заправок.
        /// </summary>
        /// <param name="sender">Объект, породивший событие.</param>
        /// <param name="e">Данные события.</param>
        private void fillingsNormUnit_1_ComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Norm 1 inputs are enabled for any index other than 0 (None), including -1 when
            // nothing is selected.
            fillingsNorm_1_SpinEdit.Enabled =
                fillingsNormWithParam_1_SpinEdit.Enabled = fillingsNormUnit_1_ComboBoxEdit.SelectedIndex != 0;
        }

        /// <summary>
        /// Выбор второй единицы нормы заправок.
        /// </summary>
        /// <param name="sender">Объект, породивший событие.</param>
        /// <param name="e">Данные события.</param>
        private void fillingsNormUnit_2_ComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule for fillings norm 2: index 0 disables both of its spin edits.
            fillingsNorm_2_SpinEdit.Enabled =
                fillingsNormWithParam_2_SpinEdit.Enabled = fillingsNormUnit_2_ComboBoxEdit.SelectedIndex != 0;
        }

        /// <summary>
        /// Выбор первой единицы нормы сливов.
        /// </summary>
        /// <param name="sender">Объект, породивший событие.</param>
        /// <param name="e">Данные события.</param>
        private void drainsNormUnit_1_ComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule for drains norm 1.
            drainsNorm_1_SpinEdit.Enabled =
                drainsNormWithParam_1_SpinEdit.Enabled = drainsNormUnit_1_ComboBoxEdit.SelectedIndex != 0;
        }

        /// <summary>
        /// Выбор второй единицы нормы сливов.
        /// </summary>
        /// <param name="sender">Объект, породивший событие.</param>
        /// <param name="e">Данные события.</param>
        private void drainsNormUnit_2_ComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule for drains norm 2.
            drainsNorm_2_SpinEdit.Enabled =
                drainsNormWithParam_2_SpinEdit.Enabled = drainsNormUnit_2_ComboBoxEdit.SelectedIndex != 0;
        }

        /// <summary>
        /// Пересчет допустимого обратного изменения для заправок.
        /// </summary>
        /// <param name="sender">Объект, породивший событие.</param>
        /// <param name="e">Данные события.</param>
        private void fillingsTolerance_EditValueChanged(object sender, EventArgs e)
        {
            // Stays 0 unless all three inputs hold the expected types.
            double tolerance = 0d;
            // An input of any other type leaves the tolerance at 0.
            if (fillingsMinLevelChange_SpinEdit.EditValue is decimal
                && tolerantBackChangeSignForRaising_LookUpEdit.EditValue is TolerantBackChangeType
                && fillingsTolerance_SpinEdit.EditValue is decimal)
            {
                double minLevelChange = (double)(float)(decimal)fillingsMinLevelChange_SpinEdit.EditValue;
                // Tolerance is a percentage of the minimum change: a min change of 5 with 20%
                // gives 5 × 20 / 100 = 1.
                tolerance = (double)(decimal)fillingsTolerance_SpinEdit.EditValue * minLevelChange / 100d;
                // Slight makes the tolerance negative, so the example above shows -1.
                if ((TolerantBackChangeType)tolerantBackChangeSignForRaising_LookUpEdit.EditValue == TolerantBackChangeType.Slight)
                    tolerance = -tolerance;
            }

            // The min-change unit label shows the parameter's units, or nothing when there is no
            // parameter.
            fillingsMinLevelChangeUnit_LabelControl.Text = CurrParam == null ? null : CurrParam.Units;

            string units = CurrParam == null ? null : CurrParam.Units;
            // Without units, the value alone is shown with up to three decimals, for example 1.25.
            // Otherwise UnitsText is appended after a space.
            fillingsToleranceValue_LabelControl.Text = string.IsNullOrEmpty(units)
                ? string.Format("{0:0.###}", tolerance)
                : string.Format("{0:0.###} {1}", tolerance, CurrParam.UnitsText);
        }

        /// <summary>
        /// Пересчет допустимого обратного изменения для сливов.
        /// </summary>
        /// <param name="sender">Объект, породивший событие.</param>
        /// <param name="e">Данные события.</param>
        private void drainsTolerance_EditValueChanged(object sender, EventArgs e)
        {
            // Drains counterpart of fillingsTolerance_EditValueChanged, driven by the lowering
            // sign rule: a min change of 5 with 10% and Slight shows -0.5.
            double tolerance = 0d;
            if (drainsMinLevelChange_SpinEdit.EditValue is decimal
                && tolerantBackChangeSignForLowering_LookUpEdit.EditValue is TolerantBackChangeType
                && drainsTolerance_SpinEdit.EditValue is decimal)
            {
                double minLevelChange = (double)(float)(decimal)drainsMinLevelChange_SpinEdit.EditValue;
                tolerance = (double)(decimal)drainsTolerance_SpinEdit.EditValue * minLevelChange / 100d;
                if ((TolerantBackChangeType)tolerantBackChangeSignForLowering_LookUpEdit.EditValue == TolerantBackChangeType.Slight)
                    tolerance = -tolerance;
            }

            drainsMinLevelChangeUnit_LabelControl.Text = CurrParam == null ? null : CurrParam.Units;

            string units = CurrParam == null ? null : CurrParam.Units;
            drainsToleranceValue_LabelControl.Text = string.IsNullOrEmpty(units)
                ? string.Format("{0:0.###}", tolerance)
                : string.Format("{0:0.###} {1}", tolerance, CurrParam.UnitsText);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Освободить используемые ресурсы.
        /// </summary>
        /// <param name="disposing">Освобождать ли управляемые ресурсы.</param>
        protected override void Dispose(bool disposing)
        {
            // components is released only when disposing managed resources and when it exists. The
            // base class gets the call in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the parameter row, the volume and logic controls, and the fillings and drains
        /// groups inside a scrollable area. Each group stacks top-docked panels for detection type,
        /// Any (tolerance) and Excessive (norms). It sets the defaults used elsewhere: min change
        /// 5, norms 1000 up to 9999999, tolerance 0 to 20, volume 1 to 9999999. It wires the
        /// min-change, tolerance and sign editors to the tolerance handlers, and Load to
        /// TankUC_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.fillingsExcessive_PanelControl = new DevExpress.XtraEditors.PanelControl();
            this.fillingsNormParam_LookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.fillingsNormParam_CheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.fillingsNormWithParam_2_SpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.fillingsNormWithParam_1_SpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.fillingsNorm_2_SpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.fillingsNorm_1_SpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.fillingsNormWithParam_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.fillingsNormWithoutParam_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.fillingsNorm_2_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.fillingsNorm_1_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.fillingsNormUnit_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.fillingsNormUnit_1_ComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.fillingsNormUnit_2_ComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.fillingsAny_PanelControl = new DevExpress.XtraEditors.PanelControl();
            this.fillingsToleranceValue_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.tolerantBackChangeSignForRaising_LookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.fillingsTolerance_CheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.fillingsTolerance_SpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.fillingsTolerance_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.fillingsDetectionType_PanelControl = new DevExpress.XtraEditors.PanelControl();
            this.fillingsMinLevelChangeUnit_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.fillingsDetectionType_LookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.fillingsMinLevelChange_SpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.fillingsMinLevelChange_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.drainsExcessive_PanelControl = new DevExpress.XtraEditors.PanelControl();
            this.drainsNormParam_LookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.drainsNormParam_CheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.drainsNormWithParam_2_SpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.drainsNormWithParam_1_SpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.drainsNorm_2_SpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.drainsNorm_1_SpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.drainsNormWithParam_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.drainsNormWithoutParam_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.drainsNorm_2_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.drainsNorm_1_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.drainsNormUnit_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.drainsNormUnit_1_ComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.drainsNormUnit_2_ComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.drainsAny_PanelControl = new DevExpress.XtraEditors.PanelControl();
            this.tolerantBackChangeSignForLowering_LookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.drainsToleranceValue_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.drainsTolerance_CheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.drainsTolerance_SpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.drainsTolerance_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.drainsDetectionType_PanelControl = new DevExpress.XtraEditors.PanelControl();
            this.drainsMinLevelChangeUnit_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.drainsDetectionType_LookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.drainsMinLevelChange_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.drainsMinLevelChange_SpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.param_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.tankVolume_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.directLogic_CheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.inverseLogic_CheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.logic_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.tankVolume_ValueOrReestrPopupContainer = new ValueOrReestrPopupContainer();
            this.drains_GroupControl = new DevExpress.XtraEditors.GroupControl();
            this.fillings_GroupControl = new DevExpress.XtraEditors.GroupControl();
            this.detection_XtraScrollableControl = new DevExpress.XtraEditors.XtraScrollableControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
            this.panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsExcessive_PanelControl)).BeginInit();
            this.fillingsExcessive_PanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsNormParam_LookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsNormParam_CheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsNormWithParam_2_SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsNormWithParam_1_SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsNorm_2_SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsNorm_1_SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsNormUnit_1_ComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsNormUnit_2_ComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsAny_PanelControl)).BeginInit();
            this.fillingsAny_PanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tolerantBackChangeSignForRaising_LookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsTolerance_CheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsTolerance_SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsDetectionType_PanelControl)).BeginInit();
            this.fillingsDetectionType_PanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsDetectionType_LookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsMinLevelChange_SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsExcessive_PanelControl)).BeginInit();
            this.drainsExcessive_PanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drainsNormParam_LookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsNormParam_CheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsNormWithParam_2_SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsNormWithParam_1_SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsNorm_2_SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsNorm_1_SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsNormUnit_1_ComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsNormUnit_2_ComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsAny_PanelControl)).BeginInit();
            this.drainsAny_PanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tolerantBackChangeSignForLowering_LookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsTolerance_CheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsTolerance_SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsDetectionType_PanelControl)).BeginInit();
            this.drainsDetectionType_PanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drainsDetectionType_LookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsMinLevelChange_SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.directLogic_CheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inverseLogic_CheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tankVolume_ValueOrReestrPopupContainer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drains_GroupControl)).BeginInit();
            this.drains_GroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fillings_GroupControl)).BeginInit();
            this.fillings_GroupControl.SuspendLayout();
            this.detection_XtraScrollableControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.Size = new System.Drawing.Size(92, 581);
            this.panelLeft.Visible = false;
            // 
            // panelBaseParam
            // 
            this.panelBaseParam.Controls.Add(this.detection_XtraScrollableControl);
            this.panelBaseParam.Controls.Add(this.tankVolume_ValueOrReestrPopupContainer);
            this.panelBaseParam.Controls.Add(this.directLogic_CheckEdit);
            this.panelBaseParam.Controls.Add(this.tankVolume_LabelControl);
            this.panelBaseParam.Controls.Add(this.param_LabelControl);
            this.panelBaseParam.Controls.Add(this.logic_LabelControl);
            this.panelBaseParam.Controls.Add(this.inverseLogic_CheckEdit);
            this.panelBaseParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBaseParam.Size = new System.Drawing.Size(644, 581);
            this.panelBaseParam.Controls.SetChildIndex(this.inverseLogic_CheckEdit, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.logic_LabelControl, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.param_LabelControl, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.tankVolume_LabelControl, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.directLogic_CheckEdit, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.tankVolume_ValueOrReestrPopupContainer, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.ContainerEditParam, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.detection_XtraScrollableControl, 0);
            // 
            // panelMain
            // 
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelMain.Location = new System.Drawing.Point(715, 0);
            this.panelMain.Size = new System.Drawing.Size(21, 581);
            this.panelMain.Visible = false;
            // 
            // ContainerEditParam
            // 
            this.ContainerEditParam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ContainerEditParam.Location = new System.Drawing.Point(6, 30);
            this.ContainerEditParam.Size = new System.Drawing.Size(352, 20);
            // 
            // fillingsExcessive_PanelControl
            // 
            this.fillingsExcessive_PanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.fillingsExcessive_PanelControl.Controls.Add(this.fillingsNormParam_LookUpEdit);
            this.fillingsExcessive_PanelControl.Controls.Add(this.fillingsNormParam_CheckEdit);
            this.fillingsExcessive_PanelControl.Controls.Add(this.fillingsNormWithParam_2_SpinEdit);
            this.fillingsExcessive_PanelControl.Controls.Add(this.fillingsNormWithParam_1_SpinEdit);
            this.fillingsExcessive_PanelControl.Controls.Add(this.fillingsNorm_2_SpinEdit);
            this.fillingsExcessive_PanelControl.Controls.Add(this.fillingsNorm_1_SpinEdit);
            this.fillingsExcessive_PanelControl.Controls.Add(this.fillingsNormWithParam_LabelControl);
            this.fillingsExcessive_PanelControl.Controls.Add(this.fillingsNormWithoutParam_LabelControl);
            this.fillingsExcessive_PanelControl.Controls.Add(this.fillingsNorm_2_LabelControl);
            this.fillingsExcessive_PanelControl.Controls.Add(this.fillingsNorm_1_LabelControl);
            this.fillingsExcessive_PanelControl.Controls.Add(this.fillingsNormUnit_LabelControl);
            this.fillingsExcessive_PanelControl.Controls.Add(this.fillingsNormUnit_1_ComboBoxEdit);
            this.fillingsExcessive_PanelControl.Controls.Add(this.fillingsNormUnit_2_ComboBoxEdit);
            this.fillingsExcessive_PanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.fillingsExcessive_PanelControl.Location = new System.Drawing.Point(2, 127);
            this.fillingsExcessive_PanelControl.Margin = new System.Windows.Forms.Padding(0);
            this.fillingsExcessive_PanelControl.Name = "fillingsExcessive_PanelControl";
            this.fillingsExcessive_PanelControl.Size = new System.Drawing.Size(634, 105);
            this.fillingsExcessive_PanelControl.TabIndex = 7;
            this.fillingsExcessive_PanelControl.Visible = false;
            // 
            // fillingsNormParam_LookUpEdit
            // 
            this.fillingsNormParam_LookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fillingsNormParam_LookUpEdit.Enabled = false;
            this.fillingsNormParam_LookUpEdit.Location = new System.Drawing.Point(177, 1);
            this.fillingsNormParam_LookUpEdit.Name = "fillingsNormParam_LookUpEdit";
            this.fillingsNormParam_LookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fillingsNormParam_LookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ParamHeader", "ParamHeader")});
            this.fillingsNormParam_LookUpEdit.Properties.DisplayMember = "ParamHeader";
            this.fillingsNormParam_LookUpEdit.Properties.NullText = "";
            this.fillingsNormParam_LookUpEdit.Properties.ShowFooter = false;
            this.fillingsNormParam_LookUpEdit.Properties.ShowHeader = false;
            this.fillingsNormParam_LookUpEdit.Properties.ShowLines = false;
            this.fillingsNormParam_LookUpEdit.Properties.ValueMember = "ParamGuid";
            this.fillingsNormParam_LookUpEdit.Size = new System.Drawing.Size(444, 20);
            this.fillingsNormParam_LookUpEdit.TabIndex = 12;
            // 
            // fillingsNormParam_CheckEdit
            // 
            this.fillingsNormParam_CheckEdit.Location = new System.Drawing.Point(10, 1);
            this.fillingsNormParam_CheckEdit.Name = "fillingsNormParam_CheckEdit";
            this.fillingsNormParam_CheckEdit.Properties.Caption = "Учитывать параметр";
            this.fillingsNormParam_CheckEdit.Size = new System.Drawing.Size(173, 19);
            this.fillingsNormParam_CheckEdit.TabIndex = 11;
            this.fillingsNormParam_CheckEdit.CheckedChanged += new System.EventHandler(this.fillingsNormParam_CheckEdit_CheckedChanged);
            // 
            // fillingsNormWithParam_2_SpinEdit
            // 
            this.fillingsNormWithParam_2_SpinEdit.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.fillingsNormWithParam_2_SpinEdit.Enabled = false;
            this.fillingsNormWithParam_2_SpinEdit.Location = new System.Drawing.Point(244, 70);
            this.fillingsNormWithParam_2_SpinEdit.Margin = new System.Windows.Forms.Padding(0);
            this.fillingsNormWithParam_2_SpinEdit.Name = "fillingsNormWithParam_2_SpinEdit";
            this.fillingsNormWithParam_2_SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.fillingsNormWithParam_2_SpinEdit.Properties.Mask.EditMask = "n0";
            this.fillingsNormWithParam_2_SpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.fillingsNormWithParam_2_SpinEdit.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.fillingsNormWithParam_2_SpinEdit.Size = new System.Drawing.Size(63, 20);
            this.fillingsNormWithParam_2_SpinEdit.TabIndex = 10;
            this.fillingsNormWithParam_2_SpinEdit.Visible = false;
            // 
            // fillingsNormWithParam_1_SpinEdit
            // 
            this.fillingsNormWithParam_1_SpinEdit.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.fillingsNormWithParam_1_SpinEdit.Enabled = false;
            this.fillingsNormWithParam_1_SpinEdit.Location = new System.Drawing.Point(244, 46);
            this.fillingsNormWithParam_1_SpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.fillingsNormWithParam_1_SpinEdit.Name = "fillingsNormWithParam_1_SpinEdit";
            this.fillingsNormWithParam_1_SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.fillingsNormWithParam_1_SpinEdit.Properties.Mask.EditMask = "n0";
            this.fillingsNormWithParam_1_SpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.fillingsNormWithParam_1_SpinEdit.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.fillingsNormWithParam_1_SpinEdit.Size = new System.Drawing.Size(63, 20);
            this.fillingsNormWithParam_1_SpinEdit.TabIndex = 9;
            this.fillingsNormWithParam_1_SpinEdit.Visible = false;
            // 
            // fillingsNorm_2_SpinEdit
            // 
            this.fillingsNorm_2_SpinEdit.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.fillingsNorm_2_SpinEdit.Enabled = false;
            this.fillingsNorm_2_SpinEdit.Location = new System.Drawing.Point(177, 70);
            this.fillingsNorm_2_SpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.fillingsNorm_2_SpinEdit.Name = "fillingsNorm_2_SpinEdit";
            this.fillingsNorm_2_SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.fillingsNorm_2_SpinEdit.Properties.Mask.EditMask = "n0";
            this.fillingsNorm_2_SpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.fillingsNorm_2_SpinEdit.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.fillingsNorm_2_SpinEdit.Size = new System.Drawing.Size(63, 20);
            this.fillingsNorm_2_SpinEdit.TabIndex = 8;
            // 
            // fillingsNorm_1_SpinEdit
            // 
            this.fillingsNorm_1_SpinEdit.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.fillingsNorm_1_SpinEdit.Enabled = false;
            this.fillingsNorm_1_SpinEdit.Location = new System.Drawing.Point(177, 46);
            this.fillingsNorm_1_SpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.fillingsNorm_1_SpinEdit.Name = "fillingsNorm_1_SpinEdit";
            this.fillingsNorm_1_SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.fillingsNorm_1_SpinEdit.Properties.Mask.EditMask = "n0";
            this.fillingsNorm_1_SpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.fillingsNorm_1_SpinEdit.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.fillingsNorm_1_SpinEdit.Size = new System.Drawing.Size(63, 20);
            this.fillingsNorm_1_SpinEdit.TabIndex = 2;
            // 
            // fillingsNormWithParam_LabelControl
            // 
            this.fillingsNormWithParam_LabelControl.Location = new System.Drawing.Point(244, 27);
            this.fillingsNormWithParam_LabelControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.fillingsNormWithParam_LabelControl.Name = "fillingsNormWithParam_LabelControl";
            this.fillingsNormWithParam_LabelControl.Size = new System.Drawing.Size(18, 13);
            this.fillingsNormWithParam_LabelControl.TabIndex = 5;
            this.fillingsNormWithParam_LabelControl.Text = "Вкл.";
            this.fillingsNormWithParam_LabelControl.Visible = false;
            // 
            // fillingsNormWithoutParam_LabelControl
            // 
            this.fillingsNormWithoutParam_LabelControl.Location = new System.Drawing.Point(177, 27);
            this.fillingsNormWithoutParam_LabelControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.fillingsNormWithoutParam_LabelControl.Name = "fillingsNormWithoutParam_LabelControl";
            this.fillingsNormWithoutParam_LabelControl.Size = new System.Drawing.Size(20, 13);
            this.fillingsNormWithoutParam_LabelControl.TabIndex = 4;
            this.fillingsNormWithoutParam_LabelControl.Text = "Выкл.";
            this.fillingsNormWithoutParam_LabelControl.Visible = false;
            // 
            // fillingsNorm_2_LabelControl
            // 
            this.fillingsNorm_2_LabelControl.Location = new System.Drawing.Point(10, 73);
            this.fillingsNorm_2_LabelControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.fillingsNorm_2_LabelControl.Name = "fillingsNorm_2_LabelControl";
            this.fillingsNorm_2_LabelControl.Size = new System.Drawing.Size(42, 13);
            this.fillingsNorm_2_LabelControl.TabIndex = 3;
            this.fillingsNorm_2_LabelControl.Text = "Норма 2";
            // 
            // fillingsNorm_1_LabelControl
            // 
            this.fillingsNorm_1_LabelControl.Location = new System.Drawing.Point(10, 49);
            this.fillingsNorm_1_LabelControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.fillingsNorm_1_LabelControl.Name = "fillingsNorm_1_LabelControl";
            this.fillingsNorm_1_LabelControl.Size = new System.Drawing.Size(51, 13);
            this.fillingsNorm_1_LabelControl.TabIndex = 2;
            this.fillingsNorm_1_LabelControl.Text = "Норма 1";
            // 
            // fillingsNormUnit_LabelControl
            // 
            this.fillingsNormUnit_LabelControl.Location = new System.Drawing.Point(66, 27);
            this.fillingsNormUnit_LabelControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.fillingsNormUnit_LabelControl.Name = "fillingsNormUnit_LabelControl";
            this.fillingsNormUnit_LabelControl.Size = new System.Drawing.Size(59, 13);
            this.fillingsNormUnit_LabelControl.TabIndex = 1;
            this.fillingsNormUnit_LabelControl.Text = "Единицы";
            // 
            // fillingsNormUnit_1_ComboBoxEdit
            // 
            this.fillingsNormUnit_1_ComboBoxEdit.Location = new System.Drawing.Point(66, 46);
            this.fillingsNormUnit_1_ComboBoxEdit.Margin = new System.Windows.Forms.Padding(0, 0, 9, 4);
            this.fillingsNormUnit_1_ComboBoxEdit.Name = "fillingsNormUnit_1_ComboBoxEdit";
            this.fillingsNormUnit_1_ComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fillingsNormUnit_1_ComboBoxEdit.Properties.ImmediatePopup = true;
            this.fillingsNormUnit_1_ComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.fillingsNormUnit_1_ComboBoxEdit.Size = new System.Drawing.Size(102, 20);
            this.fillingsNormUnit_1_ComboBoxEdit.TabIndex = 6;
            this.fillingsNormUnit_1_ComboBoxEdit.SelectedIndexChanged += new System.EventHandler(this.fillingsNormUnit_1_ComboBoxEdit_SelectedIndexChanged);
            // 
            // fillingsNormUnit_2_ComboBoxEdit
            // 
            this.fillingsNormUnit_2_ComboBoxEdit.Location = new System.Drawing.Point(66, 70);
            this.fillingsNormUnit_2_ComboBoxEdit.Margin = new System.Windows.Forms.Padding(0, 0, 9, 0);
            this.fillingsNormUnit_2_ComboBoxEdit.Name = "fillingsNormUnit_2_ComboBoxEdit";
            this.fillingsNormUnit_2_ComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fillingsNormUnit_2_ComboBoxEdit.Properties.ImmediatePopup = true;
            this.fillingsNormUnit_2_ComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.fillingsNormUnit_2_ComboBoxEdit.Size = new System.Drawing.Size(102, 20);
            this.fillingsNormUnit_2_ComboBoxEdit.TabIndex = 7;
            this.fillingsNormUnit_2_ComboBoxEdit.SelectedIndexChanged += new System.EventHandler(this.fillingsNormUnit_2_ComboBoxEdit_SelectedIndexChanged);
            // 
            // fillingsAny_PanelControl
            // 
            this.fillingsAny_PanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.fillingsAny_PanelControl.Controls.Add(this.fillingsToleranceValue_LabelControl);
            this.fillingsAny_PanelControl.Controls.Add(this.tolerantBackChangeSignForRaising_LookUpEdit);
            this.fillingsAny_PanelControl.Controls.Add(this.fillingsTolerance_CheckEdit);
            this.fillingsAny_PanelControl.Controls.Add(this.fillingsTolerance_SpinEdit);
            this.fillingsAny_PanelControl.Controls.Add(this.fillingsTolerance_LabelControl);
            this.fillingsAny_PanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.fillingsAny_PanelControl.Location = new System.Drawing.Point(2, 78);
            this.fillingsAny_PanelControl.Margin = new System.Windows.Forms.Padding(0);
            this.fillingsAny_PanelControl.Name = "fillingsAny_PanelControl";
            this.fillingsAny_PanelControl.Size = new System.Drawing.Size(634, 49);
            this.fillingsAny_PanelControl.TabIndex = 5;
            this.fillingsAny_PanelControl.Visible = false;
            // 
            // fillingsToleranceValue_LabelControl
            // 
            this.fillingsToleranceValue_LabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.fillingsToleranceValue_LabelControl.Appearance.Options.UseTextOptions = true;
            this.fillingsToleranceValue_LabelControl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.fillingsToleranceValue_LabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.fillingsToleranceValue_LabelControl.Enabled = false;
            this.fillingsToleranceValue_LabelControl.Location = new System.Drawing.Point(543, 0);
            this.fillingsToleranceValue_LabelControl.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.fillingsToleranceValue_LabelControl.Name = "fillingsToleranceValue_LabelControl";
            this.fillingsToleranceValue_LabelControl.Size = new System.Drawing.Size(72, 20);
            this.fillingsToleranceValue_LabelControl.TabIndex = 14;
            // 
            // tolerantBackChangeSignForRaising_LookUpEdit
            // 
            this.tolerantBackChangeSignForRaising_LookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tolerantBackChangeSignForRaising_LookUpEdit.Location = new System.Drawing.Point(111, 1);
            this.tolerantBackChangeSignForRaising_LookUpEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.tolerantBackChangeSignForRaising_LookUpEdit.Name = "tolerantBackChangeSignForRaising_LookUpEdit";
            this.tolerantBackChangeSignForRaising_LookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.tolerantBackChangeSignForRaising_LookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tolerantBackChangeSignForRaising_LookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Caption")});
            this.tolerantBackChangeSignForRaising_LookUpEdit.Properties.DisplayMember = "Text";
            this.tolerantBackChangeSignForRaising_LookUpEdit.Properties.NullText = "";
            this.tolerantBackChangeSignForRaising_LookUpEdit.Properties.ShowFooter = false;
            this.tolerantBackChangeSignForRaising_LookUpEdit.Properties.ShowHeader = false;
            this.tolerantBackChangeSignForRaising_LookUpEdit.Properties.ValueMember = "Value";
            this.tolerantBackChangeSignForRaising_LookUpEdit.Size = new System.Drawing.Size(347, 20);
            this.tolerantBackChangeSignForRaising_LookUpEdit.TabIndex = 13;
            this.tolerantBackChangeSignForRaising_LookUpEdit.EditValueChanged += new System.EventHandler(this.fillingsTolerance_EditValueChanged);
            // 
            // fillingsTolerance_CheckEdit
            // 
            this.fillingsTolerance_CheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fillingsTolerance_CheckEdit.Location = new System.Drawing.Point(10, 22);
            this.fillingsTolerance_CheckEdit.Name = "fillingsTolerance_CheckEdit";
            this.fillingsTolerance_CheckEdit.Properties.Caption = "Учитывать обратные изменения в пределах допуска";
            this.fillingsTolerance_CheckEdit.Size = new System.Drawing.Size(493, 19);
            this.fillingsTolerance_CheckEdit.TabIndex = 12;
            // 
            // fillingsTolerance_SpinEdit
            // 
            this.fillingsTolerance_SpinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.fillingsTolerance_SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.fillingsTolerance_SpinEdit.Location = new System.Drawing.Point(467, 1);
            this.fillingsTolerance_SpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.fillingsTolerance_SpinEdit.Name = "fillingsTolerance_SpinEdit";
            this.fillingsTolerance_SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.fillingsTolerance_SpinEdit.Properties.Mask.EditMask = "n0";
            this.fillingsTolerance_SpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.fillingsTolerance_SpinEdit.Properties.MaxValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.fillingsTolerance_SpinEdit.Size = new System.Drawing.Size(72, 20);
            this.fillingsTolerance_SpinEdit.TabIndex = 1;
            this.fillingsTolerance_SpinEdit.EditValueChanged += new System.EventHandler(this.fillingsTolerance_EditValueChanged);
            // 
            // fillingsTolerance_LabelControl
            // 
            this.fillingsTolerance_LabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.fillingsTolerance_LabelControl.Location = new System.Drawing.Point(10, 0);
            this.fillingsTolerance_LabelControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.fillingsTolerance_LabelControl.Name = "fillingsTolerance_LabelControl";
            this.fillingsTolerance_LabelControl.Size = new System.Drawing.Size(96, 20);
            this.fillingsTolerance_LabelControl.TabIndex = 0;
            this.fillingsTolerance_LabelControl.Text = "Допуск, %:";
            // 
            // fillingsDetectionType_PanelControl
            // 
            this.fillingsDetectionType_PanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.fillingsDetectionType_PanelControl.Controls.Add(this.fillingsMinLevelChangeUnit_LabelControl);
            this.fillingsDetectionType_PanelControl.Controls.Add(this.fillingsDetectionType_LookUpEdit);
            this.fillingsDetectionType_PanelControl.Controls.Add(this.fillingsMinLevelChange_SpinEdit);
            this.fillingsDetectionType_PanelControl.Controls.Add(this.fillingsMinLevelChange_LabelControl);
            this.fillingsDetectionType_PanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.fillingsDetectionType_PanelControl.Location = new System.Drawing.Point(2, 20);
            this.fillingsDetectionType_PanelControl.Name = "fillingsDetectionType_PanelControl";
            this.fillingsDetectionType_PanelControl.Size = new System.Drawing.Size(634, 58);
            this.fillingsDetectionType_PanelControl.TabIndex = 6;
            // 
            // fillingsMinLevelChangeUnit_LabelControl
            // 
            this.fillingsMinLevelChangeUnit_LabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.fillingsMinLevelChangeUnit_LabelControl.Enabled = false;
            this.fillingsMinLevelChangeUnit_LabelControl.Location = new System.Drawing.Point(190, 32);
            this.fillingsMinLevelChangeUnit_LabelControl.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.fillingsMinLevelChangeUnit_LabelControl.Name = "fillingsMinLevelChangeUnit_LabelControl";
            this.fillingsMinLevelChangeUnit_LabelControl.Size = new System.Drawing.Size(72, 20);
            this.fillingsMinLevelChangeUnit_LabelControl.TabIndex = 15;
            this.fillingsMinLevelChangeUnit_LabelControl.Visible = false;
            // 
            // fillingsDetectionType_LookUpEdit
            // 
            this.fillingsDetectionType_LookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fillingsDetectionType_LookUpEdit.Location = new System.Drawing.Point(10, 8);
            this.fillingsDetectionType_LookUpEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.fillingsDetectionType_LookUpEdit.Name = "fillingsDetectionType_LookUpEdit";
            this.fillingsDetectionType_LookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fillingsDetectionType_LookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Caption")});
            this.fillingsDetectionType_LookUpEdit.Properties.DisplayMember = "Text";
            this.fillingsDetectionType_LookUpEdit.Properties.NullText = "";
            this.fillingsDetectionType_LookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.fillingsDetectionType_LookUpEdit.Properties.ShowFooter = false;
            this.fillingsDetectionType_LookUpEdit.Properties.ShowHeader = false;
            this.fillingsDetectionType_LookUpEdit.Properties.ValueMember = "Value";
            this.fillingsDetectionType_LookUpEdit.Size = new System.Drawing.Size(611, 20);
            this.fillingsDetectionType_LookUpEdit.TabIndex = 3;
            this.fillingsDetectionType_LookUpEdit.EditValueChanged += new System.EventHandler(this.detectionType_EditValueChanged);
            // 
            // fillingsMinLevelChange_SpinEdit
            // 
            this.fillingsMinLevelChange_SpinEdit.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.fillingsMinLevelChange_SpinEdit.Location = new System.Drawing.Point(111, 32);
            this.fillingsMinLevelChange_SpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.fillingsMinLevelChange_SpinEdit.Name = "fillingsMinLevelChange_SpinEdit";
            this.fillingsMinLevelChange_SpinEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.fillingsMinLevelChange_SpinEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.fillingsMinLevelChange_SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fillingsMinLevelChange_SpinEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.fillingsMinLevelChange_SpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.fillingsMinLevelChange_SpinEdit.Size = new System.Drawing.Size(72, 20);
            this.fillingsMinLevelChange_SpinEdit.TabIndex = 1;
            this.fillingsMinLevelChange_SpinEdit.Visible = false;
            this.fillingsMinLevelChange_SpinEdit.EditValueChanged += new System.EventHandler(this.fillingsTolerance_EditValueChanged);
            // 
            // fillingsMinLevelChange_LabelControl
            // 
            this.fillingsMinLevelChange_LabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.fillingsMinLevelChange_LabelControl.Location = new System.Drawing.Point(10, 32);
            this.fillingsMinLevelChange_LabelControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.fillingsMinLevelChange_LabelControl.Name = "fillingsMinLevelChange_LabelControl";
            this.fillingsMinLevelChange_LabelControl.Size = new System.Drawing.Size(96, 20);
            this.fillingsMinLevelChange_LabelControl.TabIndex = 0;
            this.fillingsMinLevelChange_LabelControl.Text = "Мин. изменение:";
            this.fillingsMinLevelChange_LabelControl.Visible = false;
            // 
            // drainsExcessive_PanelControl
            // 
            this.drainsExcessive_PanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.drainsExcessive_PanelControl.Controls.Add(this.drainsNormParam_LookUpEdit);
            this.drainsExcessive_PanelControl.Controls.Add(this.drainsNormParam_CheckEdit);
            this.drainsExcessive_PanelControl.Controls.Add(this.drainsNormWithParam_2_SpinEdit);
            this.drainsExcessive_PanelControl.Controls.Add(this.drainsNormWithParam_1_SpinEdit);
            this.drainsExcessive_PanelControl.Controls.Add(this.drainsNorm_2_SpinEdit);
            this.drainsExcessive_PanelControl.Controls.Add(this.drainsNorm_1_SpinEdit);
            this.drainsExcessive_PanelControl.Controls.Add(this.drainsNormWithParam_LabelControl);
            this.drainsExcessive_PanelControl.Controls.Add(this.drainsNormWithoutParam_LabelControl);
            this.drainsExcessive_PanelControl.Controls.Add(this.drainsNorm_2_LabelControl);
            this.drainsExcessive_PanelControl.Controls.Add(this.drainsNorm_1_LabelControl);
            this.drainsExcessive_PanelControl.Controls.Add(this.drainsNormUnit_LabelControl);
            this.drainsExcessive_PanelControl.Controls.Add(this.drainsNormUnit_1_ComboBoxEdit);
            this.drainsExcessive_PanelControl.Controls.Add(this.drainsNormUnit_2_ComboBoxEdit);
            this.drainsExcessive_PanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.drainsExcessive_PanelControl.Location = new System.Drawing.Point(2, 127);
            this.drainsExcessive_PanelControl.Margin = new System.Windows.Forms.Padding(0);
            this.drainsExcessive_PanelControl.Name = "drainsExcessive_PanelControl";
            this.drainsExcessive_PanelControl.Size = new System.Drawing.Size(634, 104);
            this.drainsExcessive_PanelControl.TabIndex = 10;
            this.drainsExcessive_PanelControl.Visible = false;
            // 
            // drainsNormParam_LookUpEdit
            // 
            this.drainsNormParam_LookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drainsNormParam_LookUpEdit.Enabled = false;
            this.drainsNormParam_LookUpEdit.Location = new System.Drawing.Point(177, 1);
            this.drainsNormParam_LookUpEdit.Name = "drainsNormParam_LookUpEdit";
            this.drainsNormParam_LookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.drainsNormParam_LookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ParamHeader", "ParamHeader")});
            this.drainsNormParam_LookUpEdit.Properties.DisplayMember = "ParamHeader";
            this.drainsNormParam_LookUpEdit.Properties.NullText = "";
            this.drainsNormParam_LookUpEdit.Properties.ShowFooter = false;
            this.drainsNormParam_LookUpEdit.Properties.ShowHeader = false;
            this.drainsNormParam_LookUpEdit.Properties.ShowLines = false;
            this.drainsNormParam_LookUpEdit.Properties.ValueMember = "ParamGuid";
            this.drainsNormParam_LookUpEdit.Size = new System.Drawing.Size(444, 20);
            this.drainsNormParam_LookUpEdit.TabIndex = 12;
            // 
            // drainsNormParam_CheckEdit
            // 
            this.drainsNormParam_CheckEdit.Location = new System.Drawing.Point(10, 1);
            this.drainsNormParam_CheckEdit.Name = "drainsNormParam_CheckEdit";
            this.drainsNormParam_CheckEdit.Properties.Caption = "Учитывать параметр";
            this.drainsNormParam_CheckEdit.Size = new System.Drawing.Size(147, 19);
            this.drainsNormParam_CheckEdit.TabIndex = 11;
            this.drainsNormParam_CheckEdit.CheckedChanged += new System.EventHandler(this.drainsNormParam_CheckEdit_CheckedChanged);
            // 
            // drainsNormWithParam_2_SpinEdit
            // 
            this.drainsNormWithParam_2_SpinEdit.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.drainsNormWithParam_2_SpinEdit.Enabled = false;
            this.drainsNormWithParam_2_SpinEdit.Location = new System.Drawing.Point(244, 70);
            this.drainsNormWithParam_2_SpinEdit.Margin = new System.Windows.Forms.Padding(0);
            this.drainsNormWithParam_2_SpinEdit.Name = "drainsNormWithParam_2_SpinEdit";
            this.drainsNormWithParam_2_SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.drainsNormWithParam_2_SpinEdit.Properties.Mask.EditMask = "n0";
            this.drainsNormWithParam_2_SpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.drainsNormWithParam_2_SpinEdit.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.drainsNormWithParam_2_SpinEdit.Size = new System.Drawing.Size(63, 20);
            this.drainsNormWithParam_2_SpinEdit.TabIndex = 10;
            this.drainsNormWithParam_2_SpinEdit.Visible = false;
            // 
            // drainsNormWithParam_1_SpinEdit
            // 
            this.drainsNormWithParam_1_SpinEdit.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.drainsNormWithParam_1_SpinEdit.Enabled = false;
            this.drainsNormWithParam_1_SpinEdit.Location = new System.Drawing.Point(244, 46);
            this.drainsNormWithParam_1_SpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.drainsNormWithParam_1_SpinEdit.Name = "drainsNormWithParam_1_SpinEdit";
            this.drainsNormWithParam_1_SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.drainsNormWithParam_1_SpinEdit.Properties.Mask.EditMask = "n0";
            this.drainsNormWithParam_1_SpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.drainsNormWithParam_1_SpinEdit.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.drainsNormWithParam_1_SpinEdit.Size = new System.Drawing.Size(63, 20);
            this.drainsNormWithParam_1_SpinEdit.TabIndex = 9;
            this.drainsNormWithParam_1_SpinEdit.Visible = false;
            // 
            // drainsNorm_2_SpinEdit
            // 
            this.drainsNorm_2_SpinEdit.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.drainsNorm_2_SpinEdit.Enabled = false;
            this.drainsNorm_2_SpinEdit.Location = new System.Drawing.Point(177, 70);
            this.drainsNorm_2_SpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.drainsNorm_2_SpinEdit.Name = "drainsNorm_2_SpinEdit";
            this.drainsNorm_2_SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.drainsNorm_2_SpinEdit.Properties.Mask.EditMask = "n0";
            this.drainsNorm_2_SpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.drainsNorm_2_SpinEdit.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.drainsNorm_2_SpinEdit.Size = new System.Drawing.Size(63, 20);
            this.drainsNorm_2_SpinEdit.TabIndex = 8;
            // 
            // drainsNorm_1_SpinEdit
            // 
            this.drainsNorm_1_SpinEdit.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.drainsNorm_1_SpinEdit.Enabled = false;
            this.drainsNorm_1_SpinEdit.Location = new System.Drawing.Point(177, 46);
            this.drainsNorm_1_SpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.drainsNorm_1_SpinEdit.Name = "drainsNorm_1_SpinEdit";
            this.drainsNorm_1_SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.drainsNorm_1_SpinEdit.Properties.Mask.EditMask = "n0";
            this.drainsNorm_1_SpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.drainsNorm_1_SpinEdit.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.drainsNorm_1_SpinEdit.Size = new System.Drawing.Size(63, 20);
            this.drainsNorm_1_SpinEdit.TabIndex = 2;
            // 
            // drainsNormWithParam_LabelControl
            // 
            this.drainsNormWithParam_LabelControl.Location = new System.Drawing.Point(244, 27);
            this.drainsNormWithParam_LabelControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.drainsNormWithParam_LabelControl.Name = "drainsNormWithParam_LabelControl";
            this.drainsNormWithParam_LabelControl.Size = new System.Drawing.Size(18, 13);
            this.drainsNormWithParam_LabelControl.TabIndex = 5;
            this.drainsNormWithParam_LabelControl.Text = "Вкл.";
            this.drainsNormWithParam_LabelControl.Visible = false;
            // 
            // drainsNormWithoutParam_LabelControl
            // 
            this.drainsNormWithoutParam_LabelControl.Location = new System.Drawing.Point(177, 27);
            this.drainsNormWithoutParam_LabelControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.drainsNormWithoutParam_LabelControl.Name = "drainsNormWithoutParam_LabelControl";
            this.drainsNormWithoutParam_LabelControl.Size = new System.Drawing.Size(20, 13);
            this.drainsNormWithoutParam_LabelControl.TabIndex = 4;
            this.drainsNormWithoutParam_LabelControl.Text = "Выкл.";
            this.drainsNormWithoutParam_LabelControl.Visible = false;
            // 
            // drainsNorm_2_LabelControl
            // 
            this.drainsNorm_2_LabelControl.Location = new System.Drawing.Point(10, 73);
            this.drainsNorm_2_LabelControl.Margin = new System.Windows.Forms.Padding(0);
            this.drainsNorm_2_LabelControl.Name = "drainsNorm_2_LabelControl";
            this.drainsNorm_2_LabelControl.Size = new System.Drawing.Size(42, 13);
            this.drainsNorm_2_LabelControl.TabIndex = 3;
            this.drainsNorm_2_LabelControl.Text = "Норма 2";
            // 
            // drainsNorm_1_LabelControl
            // 
            this.drainsNorm_1_LabelControl.Location = new System.Drawing.Point(10, 49);
            this.drainsNorm_1_LabelControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.drainsNorm_1_LabelControl.Name = "drainsNorm_1_LabelControl";
            this.drainsNorm_1_LabelControl.Size = new System.Drawing.Size(51, 13);
            this.drainsNorm_1_LabelControl.TabIndex = 2;
            this.drainsNorm_1_LabelControl.Text = "Норма 1";
            // 
            // drainsNormUnit_LabelControl
            // 
            this.drainsNormUnit_LabelControl.Location = new System.Drawing.Point(66, 27);
            this.drainsNormUnit_LabelControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.drainsNormUnit_LabelControl.Name = "drainsNormUnit_LabelControl";
            this.drainsNormUnit_LabelControl.Size = new System.Drawing.Size(68, 13);
            this.drainsNormUnit_LabelControl.TabIndex = 1;
            this.drainsNormUnit_LabelControl.Text = "Единицы";
            // 
            // drainsNormUnit_1_ComboBoxEdit
            // 
            this.drainsNormUnit_1_ComboBoxEdit.Location = new System.Drawing.Point(66, 46);
            this.drainsNormUnit_1_ComboBoxEdit.Margin = new System.Windows.Forms.Padding(0, 0, 9, 4);
            this.drainsNormUnit_1_ComboBoxEdit.Name = "drainsNormUnit_1_ComboBoxEdit";
            this.drainsNormUnit_1_ComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.drainsNormUnit_1_ComboBoxEdit.Properties.ImmediatePopup = true;
            this.drainsNormUnit_1_ComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.drainsNormUnit_1_ComboBoxEdit.Size = new System.Drawing.Size(102, 20);
            this.drainsNormUnit_1_ComboBoxEdit.TabIndex = 6;
            this.drainsNormUnit_1_ComboBoxEdit.SelectedIndexChanged += new System.EventHandler(this.drainsNormUnit_1_ComboBoxEdit_SelectedIndexChanged);
            // 
            // drainsNormUnit_2_ComboBoxEdit
            // 
            this.drainsNormUnit_2_ComboBoxEdit.Location = new System.Drawing.Point(66, 70);
            this.drainsNormUnit_2_ComboBoxEdit.Margin = new System.Windows.Forms.Padding(0, 0, 9, 0);
            this.drainsNormUnit_2_ComboBoxEdit.Name = "drainsNormUnit_2_ComboBoxEdit";
            this.drainsNormUnit_2_ComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.drainsNormUnit_2_ComboBoxEdit.Properties.ImmediatePopup = true;
            this.drainsNormUnit_2_ComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.drainsNormUnit_2_ComboBoxEdit.Size = new System.Drawing.Size(102, 20);
            this.drainsNormUnit_2_ComboBoxEdit.TabIndex = 7;
            this.drainsNormUnit_2_ComboBoxEdit.SelectedIndexChanged += new System.EventHandler(this.drainsNormUnit_2_ComboBoxEdit_SelectedIndexChanged);
            // 
            // drainsAny_PanelControl
            // 
            this.drainsAny_PanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.drainsAny_PanelControl.Controls.Add(this.tolerantBackChangeSignForLowering_LookUpEdit);
            this.drainsAny_PanelControl.Controls.Add(this.drainsToleranceValue_LabelControl);
            this.drainsAny_PanelControl.Controls.Add(this.drainsTolerance_CheckEdit);
            this.drainsAny_PanelControl.Controls.Add(this.drainsTolerance_SpinEdit);
            this.drainsAny_PanelControl.Controls.Add(this.drainsTolerance_LabelControl);
            this.drainsAny_PanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.drainsAny_PanelControl.Location = new System.Drawing.Point(2, 78);
            this.drainsAny_PanelControl.Margin = new System.Windows.Forms.Padding(0);
            this.drainsAny_PanelControl.Name = "drainsAny_PanelControl";
            this.drainsAny_PanelControl.Size = new System.Drawing.Size(634, 49);
            this.drainsAny_PanelControl.TabIndex = 8;
            this.drainsAny_PanelControl.Visible = false;
            // 
            // tolerantBackChangeSignForLowering_LookUpEdit
            // 
            this.tolerantBackChangeSignForLowering_LookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tolerantBackChangeSignForLowering_LookUpEdit.Location = new System.Drawing.Point(111, 1);
            this.tolerantBackChangeSignForLowering_LookUpEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.tolerantBackChangeSignForLowering_LookUpEdit.Name = "tolerantBackChangeSignForLowering_LookUpEdit";
            this.tolerantBackChangeSignForLowering_LookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.tolerantBackChangeSignForLowering_LookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tolerantBackChangeSignForLowering_LookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Caption")});
            this.tolerantBackChangeSignForLowering_LookUpEdit.Properties.DisplayMember = "Text";
            this.tolerantBackChangeSignForLowering_LookUpEdit.Properties.NullText = "";
            this.tolerantBackChangeSignForLowering_LookUpEdit.Properties.ShowFooter = false;
            this.tolerantBackChangeSignForLowering_LookUpEdit.Properties.ShowHeader = false;
            this.tolerantBackChangeSignForLowering_LookUpEdit.Properties.ValueMember = "Value";
            this.tolerantBackChangeSignForLowering_LookUpEdit.Size = new System.Drawing.Size(347, 20);
            this.tolerantBackChangeSignForLowering_LookUpEdit.TabIndex = 15;
            this.tolerantBackChangeSignForLowering_LookUpEdit.EditValueChanged += new System.EventHandler(this.drainsTolerance_EditValueChanged);
            // 
            // drainsToleranceValue_LabelControl
            // 
            this.drainsToleranceValue_LabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.drainsToleranceValue_LabelControl.Appearance.Options.UseTextOptions = true;
            this.drainsToleranceValue_LabelControl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.drainsToleranceValue_LabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.drainsToleranceValue_LabelControl.Enabled = false;
            this.drainsToleranceValue_LabelControl.Location = new System.Drawing.Point(543, 1);
            this.drainsToleranceValue_LabelControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.drainsToleranceValue_LabelControl.Name = "drainsToleranceValue_LabelControl";
            this.drainsToleranceValue_LabelControl.Size = new System.Drawing.Size(72, 20);
            this.drainsToleranceValue_LabelControl.TabIndex = 14;
            // 
            // drainsTolerance_CheckEdit
            // 
            this.drainsTolerance_CheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drainsTolerance_CheckEdit.Location = new System.Drawing.Point(10, 22);
            this.drainsTolerance_CheckEdit.Name = "drainsTolerance_CheckEdit";
            this.drainsTolerance_CheckEdit.Properties.Caption = "Учитывать обратные изменения в пределах допуска";
            this.drainsTolerance_CheckEdit.Size = new System.Drawing.Size(493, 19);
            this.drainsTolerance_CheckEdit.TabIndex = 13;
            // 
            // drainsTolerance_SpinEdit
            // 
            this.drainsTolerance_SpinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.drainsTolerance_SpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.drainsTolerance_SpinEdit.Location = new System.Drawing.Point(467, 1);
            this.drainsTolerance_SpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.drainsTolerance_SpinEdit.Name = "drainsTolerance_SpinEdit";
            this.drainsTolerance_SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.drainsTolerance_SpinEdit.Properties.Mask.EditMask = "n0";
            this.drainsTolerance_SpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.drainsTolerance_SpinEdit.Properties.MaxValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.drainsTolerance_SpinEdit.Size = new System.Drawing.Size(72, 20);
            this.drainsTolerance_SpinEdit.TabIndex = 1;
            this.drainsTolerance_SpinEdit.EditValueChanged += new System.EventHandler(this.drainsTolerance_EditValueChanged);
            // 
            // drainsTolerance_LabelControl
            // 
            this.drainsTolerance_LabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.drainsTolerance_LabelControl.Location = new System.Drawing.Point(10, 0);
            this.drainsTolerance_LabelControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.drainsTolerance_LabelControl.Name = "drainsTolerance_LabelControl";
            this.drainsTolerance_LabelControl.Size = new System.Drawing.Size(96, 20);
            this.drainsTolerance_LabelControl.TabIndex = 0;
            this.drainsTolerance_LabelControl.Text = "Допуск, %:";
            // 
            // drainsDetectionType_PanelControl
            // 
            this.drainsDetectionType_PanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.drainsDetectionType_PanelControl.Controls.Add(this.drainsMinLevelChangeUnit_LabelControl);
            this.drainsDetectionType_PanelControl.Controls.Add(this.drainsDetectionType_LookUpEdit);
            this.drainsDetectionType_PanelControl.Controls.Add(this.drainsMinLevelChange_LabelControl);
            this.drainsDetectionType_PanelControl.Controls.Add(this.drainsMinLevelChange_SpinEdit);
            this.drainsDetectionType_PanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.drainsDetectionType_PanelControl.Location = new System.Drawing.Point(2, 20);
            this.drainsDetectionType_PanelControl.Name = "drainsDetectionType_PanelControl";
            this.drainsDetectionType_PanelControl.Size = new System.Drawing.Size(634, 58);
            this.drainsDetectionType_PanelControl.TabIndex = 9;
            // 
            // drainsMinLevelChangeUnit_LabelControl
            // 
            this.drainsMinLevelChangeUnit_LabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.drainsMinLevelChangeUnit_LabelControl.Enabled = false;
            this.drainsMinLevelChangeUnit_LabelControl.Location = new System.Drawing.Point(190, 33);
            this.drainsMinLevelChangeUnit_LabelControl.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.drainsMinLevelChangeUnit_LabelControl.Name = "drainsMinLevelChangeUnit_LabelControl";
            this.drainsMinLevelChangeUnit_LabelControl.Size = new System.Drawing.Size(72, 20);
            this.drainsMinLevelChangeUnit_LabelControl.TabIndex = 16;
            this.drainsMinLevelChangeUnit_LabelControl.Visible = false;
            // 
            // drainsDetectionType_LookUpEdit
            // 
            this.drainsDetectionType_LookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drainsDetectionType_LookUpEdit.Location = new System.Drawing.Point(10, 8);
            this.drainsDetectionType_LookUpEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.drainsDetectionType_LookUpEdit.Name = "drainsDetectionType_LookUpEdit";
            this.drainsDetectionType_LookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.drainsDetectionType_LookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Caption")});
            this.drainsDetectionType_LookUpEdit.Properties.DisplayMember = "Text";
            this.drainsDetectionType_LookUpEdit.Properties.NullText = "";
            this.drainsDetectionType_LookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.drainsDetectionType_LookUpEdit.Properties.ShowFooter = false;
            this.drainsDetectionType_LookUpEdit.Properties.ShowHeader = false;
            this.drainsDetectionType_LookUpEdit.Properties.ValueMember = "Value";
            this.drainsDetectionType_LookUpEdit.Size = new System.Drawing.Size(611, 20);
            this.drainsDetectionType_LookUpEdit.TabIndex = 3;
            this.drainsDetectionType_LookUpEdit.EditValueChanged += new System.EventHandler(this.detectionType_EditValueChanged);
            // 
            // drainsMinLevelChange_LabelControl
            // 
            this.drainsMinLevelChange_LabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.drainsMinLevelChange_LabelControl.Location = new System.Drawing.Point(10, 32);
            this.drainsMinLevelChange_LabelControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.drainsMinLevelChange_LabelControl.Name = "drainsMinLevelChange_LabelControl";
            this.drainsMinLevelChange_LabelControl.Size = new System.Drawing.Size(96, 20);
            this.drainsMinLevelChange_LabelControl.TabIndex = 0;
            this.drainsMinLevelChange_LabelControl.Text = "Мин. изменение:";
            this.drainsMinLevelChange_LabelControl.Visible = false;
            // 
            // drainsMinLevelChange_SpinEdit
            // 
            this.drainsMinLevelChange_SpinEdit.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.drainsMinLevelChange_SpinEdit.Location = new System.Drawing.Point(111, 33);
            this.drainsMinLevelChange_SpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.drainsMinLevelChange_SpinEdit.Name = "drainsMinLevelChange_SpinEdit";
            this.drainsMinLevelChange_SpinEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.drainsMinLevelChange_SpinEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.drainsMinLevelChange_SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.drainsMinLevelChange_SpinEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.drainsMinLevelChange_SpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.drainsMinLevelChange_SpinEdit.Size = new System.Drawing.Size(72, 20);
            this.drainsMinLevelChange_SpinEdit.TabIndex = 1;
            this.drainsMinLevelChange_SpinEdit.Visible = false;
            this.drainsMinLevelChange_SpinEdit.EditValueChanged += new System.EventHandler(this.drainsTolerance_EditValueChanged);
            // 
            // param_LabelControl
            // 
            this.param_LabelControl.Location = new System.Drawing.Point(7, 10);
            this.param_LabelControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.param_LabelControl.Name = "param_LabelControl";
            this.param_LabelControl.Size = new System.Drawing.Size(29, 13);
            this.param_LabelControl.TabIndex = 4;
            this.param_LabelControl.Text = "Параметр";
            // 
            // tankVolume_LabelControl
            // 
            this.tankVolume_LabelControl.Location = new System.Drawing.Point(8, 59);
            this.tankVolume_LabelControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.tankVolume_LabelControl.Name = "tankVolume_LabelControl";
            this.tankVolume_LabelControl.Size = new System.Drawing.Size(64, 13);
            this.tankVolume_LabelControl.TabIndex = 12;
            this.tankVolume_LabelControl.Text = "Объем:";
            this.tankVolume_LabelControl.Visible = false;
            // 
            // directLogic_CheckEdit
            // 
            this.directLogic_CheckEdit.EditValue = true;
            this.directLogic_CheckEdit.Location = new System.Drawing.Point(161, 56);
            this.directLogic_CheckEdit.Name = "directLogic_CheckEdit";
            this.directLogic_CheckEdit.Properties.Caption = "Прямая";
            this.directLogic_CheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.directLogic_CheckEdit.Properties.RadioGroupIndex = 0;
            this.directLogic_CheckEdit.Size = new System.Drawing.Size(83, 19);
            this.directLogic_CheckEdit.TabIndex = 8;
            this.directLogic_CheckEdit.Visible = false;
            // 
            // inverseLogic_CheckEdit
            // 
            this.inverseLogic_CheckEdit.Location = new System.Drawing.Point(250, 56);
            this.inverseLogic_CheckEdit.Name = "inverseLogic_CheckEdit";
            this.inverseLogic_CheckEdit.Properties.Caption = "Инверсная";
            this.inverseLogic_CheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.inverseLogic_CheckEdit.Properties.RadioGroupIndex = 0;
            this.inverseLogic_CheckEdit.Size = new System.Drawing.Size(100, 19);
            this.inverseLogic_CheckEdit.TabIndex = 9;
            this.inverseLogic_CheckEdit.TabStop = false;
            this.inverseLogic_CheckEdit.Visible = false;
            // 
            // logic_LabelControl
            // 
            this.logic_LabelControl.Location = new System.Drawing.Point(8, 59);
            this.logic_LabelControl.Name = "logic_LabelControl";
            this.logic_LabelControl.Size = new System.Drawing.Size(80, 13);
            this.logic_LabelControl.TabIndex = 10;
            this.logic_LabelControl.Text = "Логика:";
            this.logic_LabelControl.Visible = false;
            // 
            // tankVolume_ValueOrReestrPopupContainer
            // 
            this.tankVolume_ValueOrReestrPopupContainer.Location = new System.Drawing.Point(90, 57);
            this.tankVolume_ValueOrReestrPopupContainer.Name = "tankVolume_ValueOrReestrPopupContainer";
            this.tankVolume_ValueOrReestrPopupContainer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tankVolume_ValueOrReestrPopupContainer.Properties.IsFloat = false;
            this.tankVolume_ValueOrReestrPopupContainer.Properties.MaxValue = new double?(9999999D);
            this.tankVolume_ValueOrReestrPopupContainer.Properties.MinValue = new double?(1D);
            this.tankVolume_ValueOrReestrPopupContainer.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.tankVolume_ValueOrReestrPopupContainer.Properties.ShowPopupCloseButton = false;
            this.tankVolume_ValueOrReestrPopupContainer.Size = new System.Drawing.Size(100, 20);
            this.tankVolume_ValueOrReestrPopupContainer.TabIndex = 13;
            this.tankVolume_ValueOrReestrPopupContainer.Visible = false;
            // 
            // drains_GroupControl
            // 
            this.drains_GroupControl.AutoSize = true;
            this.drains_GroupControl.Controls.Add(this.drainsExcessive_PanelControl);
            this.drains_GroupControl.Controls.Add(this.drainsAny_PanelControl);
            this.drains_GroupControl.Controls.Add(this.drainsDetectionType_PanelControl);
            this.drains_GroupControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.drains_GroupControl.Location = new System.Drawing.Point(0, 234);
            this.drains_GroupControl.Name = "drains_GroupControl";
            this.drains_GroupControl.Size = new System.Drawing.Size(638, 233);
            this.drains_GroupControl.TabIndex = 13;
            this.drains_GroupControl.Text = "Сливы";
            // 
            // fillings_GroupControl
            // 
            this.fillings_GroupControl.AutoSize = true;
            this.fillings_GroupControl.Controls.Add(this.fillingsExcessive_PanelControl);
            this.fillings_GroupControl.Controls.Add(this.fillingsAny_PanelControl);
            this.fillings_GroupControl.Controls.Add(this.fillingsDetectionType_PanelControl);
            this.fillings_GroupControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.fillings_GroupControl.Location = new System.Drawing.Point(0, 0);
            this.fillings_GroupControl.Name = "fillings_GroupControl";
            this.fillings_GroupControl.Size = new System.Drawing.Size(638, 234);
            this.fillings_GroupControl.TabIndex = 12;
            this.fillings_GroupControl.Text = "Заправки";
            // 
            // detection_XtraScrollableControl
            // 
            this.detection_XtraScrollableControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.detection_XtraScrollableControl.Controls.Add(this.drains_GroupControl);
            this.detection_XtraScrollableControl.Controls.Add(this.fillings_GroupControl);
            this.detection_XtraScrollableControl.Location = new System.Drawing.Point(3, 87);
            this.detection_XtraScrollableControl.Name = "detection_XtraScrollableControl";
            this.detection_XtraScrollableControl.Size = new System.Drawing.Size(638, 494);
            this.detection_XtraScrollableControl.TabIndex = 14;
            // 
            // TankUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TankUC";
            this.Size = new System.Drawing.Size(790, 602);
            this.Load += new System.EventHandler(this.TankUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
            this.panelBaseParam.ResumeLayout(false);
            this.panelBaseParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsExcessive_PanelControl)).EndInit();
            this.fillingsExcessive_PanelControl.ResumeLayout(false);
            this.fillingsExcessive_PanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsNormParam_LookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsNormParam_CheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsNormWithParam_2_SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsNormWithParam_1_SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsNorm_2_SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsNorm_1_SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsNormUnit_1_ComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsNormUnit_2_ComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsAny_PanelControl)).EndInit();
            this.fillingsAny_PanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tolerantBackChangeSignForRaising_LookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsTolerance_CheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsTolerance_SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsDetectionType_PanelControl)).EndInit();
            this.fillingsDetectionType_PanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fillingsDetectionType_LookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillingsMinLevelChange_SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsExcessive_PanelControl)).EndInit();
            this.drainsExcessive_PanelControl.ResumeLayout(false);
            this.drainsExcessive_PanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drainsNormParam_LookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsNormParam_CheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsNormWithParam_2_SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsNormWithParam_1_SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsNorm_2_SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsNorm_1_SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsNormUnit_1_ComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsNormUnit_2_ComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsAny_PanelControl)).EndInit();
            this.drainsAny_PanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tolerantBackChangeSignForLowering_LookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsTolerance_CheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsTolerance_SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsDetectionType_PanelControl)).EndInit();
            this.drainsDetectionType_PanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drainsDetectionType_LookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drainsMinLevelChange_SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.directLogic_CheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inverseLogic_CheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tankVolume_ValueOrReestrPopupContainer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drains_GroupControl)).EndInit();
            this.drains_GroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fillings_GroupControl)).EndInit();
            this.fillings_GroupControl.ResumeLayout(false);
            this.detection_XtraScrollableControl.ResumeLayout(false);
            this.detection_XtraScrollableControl.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
