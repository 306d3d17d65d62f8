/*
 * A sensor-condition editor built on BasicItemUC. It adds an on/off image combo, fills the
 * inherited parameter tree with sensor entries on load, and converts between its controls and a
 * SensorSettings object. GetSettings reads the operator, sensor state, chosen parameter expression
 * and comparison values into the settings. RestoreSettings writes them back, finding the stored
 * parameter again in a freshly built sensor list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public partial class SensorUC : BasicItemUC
    {
        public List<DesignerParamExpression> BaseParamsList = new List<DesignerParamExpression>();

        public SensorUC()
        {
            this.InitializeComponent();
        }

        public SensorUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam) : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            this.InitializeComponent();
            // The default state is "on", which matches the item with value true and image 0 that
            // the Load handler adds later.
            this.imComboSensorState.EditValue = true;
        }

        private void SensorUC_Load(object sender, EventArgs e)
        {
            this.imComboSensorState.Properties.Items.AddRange(new[]
            {
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Localization.str_On, true, 0), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Localization.str_Off, false, 1)
            });
            // The handler is detached while DataSource is replaced so that rebinding does not fire
            // OnFocusedNodeChanged. Detaching first also keeps it from being subscribed twice.
            this.paramTreeList.FocusedNodeChanged -= this.OnFocusedNodeChanged;
            this.paramTreeList.DataSource = Extenders.GetSensorsDS(this.DesignerParams, this.baseShellProvider, this.CurrentParam);
            this.paramTreeList.FocusedNodeChanged += this.OnFocusedNodeChanged;
        }


        public override BasicSettings GetSettings()
        {
            SensorSettings settings = new SensorSettings
            {
                Operator = (Operators)this.OperatorLookUp.EditValue
            };
            // A null or non-bool EditValue leaves SensorOn unassigned; a failed cast is swallowed
            // rather than stopping the build of the settings.
            if (this.imComboSensorState.EditValue != null)
            {
                try
                {
                    settings.SensorOn = (bool)this.imComboSensorState.EditValue;
                }
                catch (Exception)
                {
                }
            }

            var par = this.CurrentParamExpression;
            if (par != null)
            {
                // paramType decides which key is stored: the field name for Expression and the
                // Guid otherwise. RestoreSettings matches on the same rule.
                settings.IsBaseParam = par.paramType;
                if (par.paramType != ParamType.Expression)
                    settings.ExpressionGuid = par.ParamGuid;
                else
                    settings.BaseParamField = par.ParamField;
            }

            settings.ValueOrReestrParam1 = this.firstValueParam;
            settings.ValueOrReestrParam2 = this.secondValueParam;
            settings.CompareOperator = this.selectedOperator;
            settings.IsCompared = this.isCustomValue;
            settings.ValueOrReestrParamCompared = this.resultValueParam;

            return settings;
        }

        public override void RestoreSettings(BasicSettings settings)
        {
            // Null or any other settings type returns without touching the controls.
            if (!(settings is SensorSettings stt)) return;
            this.OperatorLookUp.EditValue = settings.Operator;

            this.imComboSensorState.EditValue = stt.SensorOn;

            // The stored key is looked up in a newly built sensor data source. If nothing matches,
            // CurrentParamExpression keeps its previous value.
            var par = (stt.IsBaseParam == ParamType.Expression)
                ? ((System.Collections.IEnumerable)Extenders.GetSensorsDS(this.DesignerParams, this.baseShellProvider, this.CurrentParam)).OfType<DesignerParamExpression>().FirstOrDefault(i => i.ParamField == stt.BaseParamField)
                : ((System.Collections.IEnumerable)Extenders.GetSensorsDS(this.DesignerParams, this.baseShellProvider, this.CurrentParam)).OfType<DesignerParamExpression>().FirstOrDefault(i => i.ParamGuid == stt.ExpressionGuid);
            if (par != null) this.CurrentParamExpression = par;
            this.firstValueParam = stt.ValueOrReestrParam1;
            this.secondValueParam = stt.ValueOrReestrParam2;
            this.selectedOperator = stt.CompareOperator;
            this.resultValueParam = stt.ValueOrReestrParamCompared;
            this.isCustomValue = stt.IsCompared;
            // This runs last so the editor shows the comparison fields just restored.
            this.UpdateEditorValue();
        }
    }
}
