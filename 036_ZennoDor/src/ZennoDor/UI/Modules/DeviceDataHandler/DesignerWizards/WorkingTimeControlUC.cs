/*
 * Edits the working-time control settings through three check boxes and three spin edits.
 * GetSettings copies the control values into a WorkingTimeControlSettings object, and
 * RestoreSettings writes one back. RestoreSettings then reruns both check-box handlers so that
 * each dependent editor's Enabled state matches its restored check box. The spin edits and labels
 * start disabled and are enabled only while their group's check box is checked; the task check box
 * has no dependent editors.
 */
using ZennoDor.Modules.DeviceDataHandler;
using GarraTix.UI;
using System;
using System.Collections.Generic;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public partial class WorkingTimeControlUC : BasicUC
    {
        /// <summary>
        /// Конструктор без параметров.
        /// </summary>
        public WorkingTimeControlUC()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Конструктор для настройки.
        /// </summary>
        public WorkingTimeControlUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();

        }

        /// <summary>
        /// Hides the bottom and right panels provided by BasicUC once the control loads.
        /// </summary>
        private void WorkingTimeControlUC_Load(object sender, EventArgs e)
        {
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);
        }
        public override BasicSettings GetSettings()
        {
            // An empty spin edit has a null EditValue, which becomes 0 instead of failing the
            // decimal cast; with the designer defaults, the values are 270, 15 and 15.
            WorkingTimeControlSettings WorkingTimeControlSettings =
                new WorkingTimeControlSettings
                {
                    TaskControlEnabled = TASK__TIME_CONTROLL_CheckEdit.Checked,
                    OvertimeControlEnabled = OVERTIME_CONTROLL_CheckEdit.Checked,
                    MaximumDrivingTime = (decimal)(EVENT_MAX_DRIVING_TIME_VALUE_SpinEdit.EditValue ?? 0m),
                    MinimumParkTime = (decimal)(EVENT_MIN_PARK_TIME_VALUE__SpinEdit.EditValue ?? 0m),

                    IdletimeControlEnabled = IDLE_TIME_CONTROL_CheckEdit.Checked,
                    MaximumRestTime = (decimal)(IDLE_EVENT_REST_TIME_VALUE_SpinEdit.EditValue ?? 0m),
                };
            return WorkingTimeControlSettings;
        }

        public override void RestoreSettings(BasicSettings settings)
        {
            WorkingTimeControlSettings WorkingTimeControlSettings = settings as WorkingTimeControlSettings;
            // A null argument or a settings object of another type leaves every control unchanged.
            if (WorkingTimeControlSettings == null) return;

            TASK__TIME_CONTROLL_CheckEdit.Checked = WorkingTimeControlSettings.TaskControlEnabled;
            OVERTIME_CONTROLL_CheckEdit.Checked = WorkingTimeControlSettings.OvertimeControlEnabled;
            EVENT_MAX_DRIVING_TIME_VALUE_SpinEdit.EditValue = WorkingTimeControlSettings.MaximumDrivingTime;
            EVENT_MIN_PARK_TIME_VALUE__SpinEdit.EditValue = WorkingTimeControlSettings.MinimumParkTime;

            IDLE_TIME_CONTROL_CheckEdit.Checked = WorkingTimeControlSettings.IdletimeControlEnabled;
            IDLE_EVENT_REST_TIME_VALUE_SpinEdit.EditValue = WorkingTimeControlSettings.MaximumRestTime;

            // Assigning Checked its current value raises no CheckedChanged event, so the handlers
            // are called directly to sync the Enabled states.
            overtimeControlCheckEdit_CheckedChanged(OVERTIME_CONTROLL_CheckEdit, EventArgs.Empty);
            idleTimeControlCheckEdit_CheckedChanged(IDLE_TIME_CONTROL_CheckEdit, EventArgs.Empty);
        }

        private void overtimeControlCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the overtime box enables the minimum-time label and both overtime spin
            // edits; unchecking disables them.
            EVENT_MIN_DRIVING_TIME_COLLUM_VALUE_LabelControl.Enabled = EVENT_MAX_DRIVING_TIME_VALUE_SpinEdit.Enabled = EVENT_MIN_PARK_TIME_VALUE__SpinEdit.Enabled = OVERTIME_CONTROLL_CheckEdit.Checked;
            EVENT_MIN_DRIVING_TIME_COLLUM_VALUE_LabelControl.Enabled = EVENT_MAX_DRIVING_TIME_VALUE_SpinEdit.Enabled = OVERTIME_CONTROLL_CheckEdit.Checked;
            EVENT_MAX_DRIVING_TIME_COLLUME_VALUE_LabelControl.Enabled = OVERTIME_CONTROLL_CheckEdit.Checked;
        }

        private void idleTimeControlCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the rest-time label and editor exactly while idle-time control is checked.
            IDLE_EVENT_REST_TIME_VALUE_LabelControl.Enabled = IDLE_EVENT_REST_TIME_VALUE_SpinEdit.Enabled = IDLE_TIME_CONTROL_CheckEdit.Checked;
        }
    }
}
