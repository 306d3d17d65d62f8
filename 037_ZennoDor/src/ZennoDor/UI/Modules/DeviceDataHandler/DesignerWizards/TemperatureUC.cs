/*
 * Links a database parameter to a temperature calculation in the designer wizard and saves or
 * reloads its settings. On load the parameter tree is filled from Extenders.GetTemperatureDS.
 * GetSettings collects the chosen operator, the selected parameter expression, the two value
 * parameters and the divisor into a TemperatureSettings object, and RestoreSettings writes such an
 * object back into the controls.
 */
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    /// <summary>
    /// Используется для привязки параметра из БД для расчета температуры
    /// </summary>
    public partial class TemperatureUC : BasicItemUC
    {

        public TemperatureUC()
        {
            InitializeComponent();
        }

        public TemperatureUC(GarraTix.UI.IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();
        }

        private void TemperatureUC_Load(object sender, EventArgs e)
        {
            // The list is rebuilt from DesignerParams, the shell provider and CurrentParam each
            // time the control loads.
            paramTreeList.DataSource = Extenders.GetTemperatureDS(DesignerParams, baseShellProvider, CurrentParam);
        }

        /// <summary>
        /// Формируем класс с настройками, которые должны быть сохранены в JSON формат
        /// </summary>
        /// <returns></returns>
        public override BasicSettings GetSettings()
        {
            TemperatureSettings Settings = new TemperatureSettings();
            Settings.Operator = (Operators)OperatorLookUp.EditValue;
            DesignerParamExpression designerParamExpression = CurrentParamExpression;
            if (designerParamExpression != null)
            {
                Settings.IsBaseParam = designerParamExpression.paramType;
                Settings.BaseParamField = designerParamExpression.ParamField;
                // A REESTR_PARAM_TYPE parameter is identified only by its field, so no
                // ExpressionGuid is stored; RestoreSettings matches it by field in that case.
                if (designerParamExpression.paramType != ParamType.REESTR_PARAM_TYPE)
                {
                    Settings.ExpressionGuid = designerParamExpression.ParamGuid;
                }
            }
            Settings.ValueOrReestrParam1 = firstValueParam;
            Settings.ValueOrReestrParam2 = secondValueParam;
            // A null editor value falls back to 1; the cast expects the spin edit to hold a boxed
            // decimal.
            Settings.Divisor = (decimal)(spnDivisor.EditValue ?? 1m);
            return Settings;
        }

        /// <summary>
        /// Вытаскиваем сохраненные в хранилище ранее настройки которые необходимо классифицировать , выводить в требуемом представлении в элементы управления  
        /// </summary>
        /// <param name="settings"></param>
        public override void RestoreSettings(BasicSettings settings)
        {
            // A settings object that is not TemperatureSettings, including null, is ignored and
            // the controls stay unchanged.
            if (!(settings is TemperatureSettings restoredSettings)) return;
            OperatorLookUp.EditValue = settings.Operator;
            // Searches by BaseParamField for REESTR_PARAM_TYPE and by ExpressionGuid otherwise,
            // matching how GetSettings stored the choice.
            var item = (restoredSettings).IsBaseParam ==ParamType.REESTR_PARAM_TYPE
                ? Extenders.GetTemperatureDS(DesignerParams, baseShellProvider, CurrentParam).OfType<DesignerParamExpression>().FirstOrDefault(x=> x.ParamField == restoredSettings.BaseParamField)
                : Extenders.GetTemperatureDS(DesignerParams, baseShellProvider, CurrentParam).OfType<DesignerParamExpression>().FirstOrDefault(x => x.ParamGuid == restoredSettings.ExpressionGuid);

            // If no matching item is found, the current selection is kept rather than cleared.
            if(item != null)
            {
                CurrentParamExpression = item;
            }
            firstValueParam = restoredSettings.ValueOrReestrParam1;
            secondValueParam = restoredSettings.ValueOrReestrParam2;
            spnDivisor.EditValue = restoredSettings.Divisor;
            // Called after every field is restored, so UpdateEditorValue sees the restored
            // expression, value parameters and divisor together.
            UpdateEditorValue();
        }
    }
}
