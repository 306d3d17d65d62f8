/*
 * A user control that edits the conditions of a device data task. The user picks a parameter from
 * a tree, and its data type decides which one of three panels is shown: geofence, sensor or
 * numeric. Date/time string parameters show none of them. After each change the control resizes
 * itself to the visible panel and asks its parent container to refresh. GetSettings reads the
 * controls into a TaskConditionsSettings, and RestoreSettings writes one back. Each radio group of
 * four buttons maps to a pair of booleans, so a restore followed by a read returns the same pair.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;
using ZennoDor.Modules.ElementSelector;
using System.Linq;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class TaskConditionsUC : BasicTaskUC
    {
        #region Member Variables
        /// <summary>
        /// Set by the second constructor and used by RestoreSettings to find the parameter item
        /// whose SettingsParameter matches the stored one.
        /// </summary>
        private List<TaskParameterItem> parametersList;
        internal GFTypeDescription[] GFtypes;
        /// <summary>
        /// Lookup items built from GFtypes and bound to cbmGeofenceType; each item's Value is what
        /// GF.Guid receives in GetSettings.
        /// </summary>
        LookUpEditItem[] _geFenceTypeLookUpEditItems;

        /// <summary>
        /// Bound to cbmSensorOperators, whose ValueMember is "Value", so EditValue holds the
        /// Operator itself rather than the caption key.
        /// </summary>
        public LookUpEditItem[] operatorLookUpEditItems = new[]
        {
            new LookUpEditItem(Operator.IsEqual,"T_IsEqual"),
            new LookUpEditItem(Operator.IsNotEqual,"T_IsNotEqual"),
            new LookUpEditItem(Operator.IsAboveOrEqual,"T_IsAboveOrEqual"),
            new LookUpEditItem(Operator.IsAbove,"T_IsAbove"),
            new LookUpEditItem(Operator.IsBelowOrEqual,"T_IsBelowAboveOrEqual"),
            new LookUpEditItem(Operator.IsBelow,"T_IsBelow")
        };

        #endregion

        #region Constructor Desctructor

        /// <summary>
        /// Default constructor, sets the comboBox values and panelheight.
        /// </summary>
        public TaskConditionsUC()
        {
            InitializeComponent();
            TaskConditionsUC_Load();

            cbmSensorOperators.Properties.DataSource = operatorLookUpEditItems;
            cbmSensorOperators.EditValue = Operator.IsEqual;

            // Sizes for the tallest of the three condition panels (designer heights 100, 56 and
            // 33, so 100). The result is panelControl1 (33) + 100 + cbmDataType height + 5.
            int height = Math.Max(panelControl4.Height, Math.Max(panelControl2.Height,
                panelControl3.Height));
            this.Height = panelControl1.Height + height + cbmDataType.Size.Height + 5;
        }

        public TaskConditionsUC(IZennoDor _baseShellProvider, Guid _CurrGuid,
            List<TaskParameterItem> _parametersList, BasicTaskContainer _ParentUC)
            : base(_baseShellProvider, _CurrGuid)
        {
            InitializeComponent();

            ParentUC = _ParentUC;

            panelControl1.BorderStyle = panelControl3.BorderStyle = panelControl4.BorderStyle = panelControl2.BorderStyle = BorderStyles.NoBorder;
            cbmSensorOperators.Properties.DataSource = operatorLookUpEditItems;
            cbmSensorOperators.EditValue = Operator.IsEqual;

            int height = Math.Max(panelControl4.Height, Math.Max(panelControl2.Height,
                panelControl3.Height));
            this.Height = panelControl1.Height + height + cbmDataType.Size.Height + 5;

            parametersList = _parametersList;
            trlParameter.Properties.TreeList.DataSource = parametersList;

            // Expands every node so the whole parameter hierarchy is open in the dropdown.
            trlParameter.Properties.TreeList.ExpandAll();

            IAutoGRAPHSettings[] loadedSettings =
                ShellMethodsProvider.GetSettings(baseShellProvider, SettingsType.Device, ElementType.Unknown,
                    Guid.Empty, InheritType.Self);

            // Geofence types are read from the first entry of the loaded device settings only when
            // settings were returned.
            if (loadedSettings != null)
            {
                GFtypes = GF.Translate((ModComSettings) loadedSettings[0]);
            }

            _geFenceTypeLookUpEditItems = GF.Translate(GFtypes);

            cbmGeofenceType.Properties.DataSource = _geFenceTypeLookUpEditItems;
            // Caps the dropdown at 20 visible rows, for example 35 types show 20 rows and 7 types
            // show 7.
            cbmGeofenceType.Properties.DropDownRows = _geFenceTypeLookUpEditItems.Length <= 20 ? _geFenceTypeLookUpEditItems.Length : 20;
            cbmGeofenceType.EditValue = 0M;
        }

        #endregion

        #region private Methods

        /// <summary>
        /// Fills the device editor at Load time, then recalculates the height for whichever panel
        /// is currently visible.
        /// </summary>
        private void TaskConditionsUC_Load(object sender, EventArgs e)
        {
            TrlDevice_EditValueChanged();
            TaskConditionsUC_Load();
        }

        public override TaskContainerSettings GetSettings()
        {
            var settings = new TaskConditionsSettings
            {
                Operator = (Operators)cbmOperators.EditValue,
            };

            var tpi = trlParameter.EditValue as TaskParameterItem;
            if (tpi != null)
                settings.Parameter = tpi.SettingsParameter;

            // The stored flag is the inverse of the checkbox, so a checked box saves
            // SkipCommHandle as false.
            settings.SkipCommHandle = !cbActSkipHandleByConditions.Checked;

            // EditValue may hold a bare Guid or an ElementTreeListNode, and both are reduced to a
            // Guid. Anything else, including null, saves Guid.Empty.
            settings.DeviceGuid = trlDevice.EditValue is Guid ? (Guid)trlDevice.EditValue : trlDevice.EditValue is ElementTreeListNode ? ((ElementTreeListNode)trlDevice.EditValue).Guid : Guid.Empty;

            if (cbmGeofenceType.EditValue != null)
                settings.Geofence = GF.Guid(cbmGeofenceType.EditValue);

            // The two booleans encode the four geofence radios: Leave saves (true,true), OnceLeave
            // saves (true,false), Enter saves (false,true) and OnceEnter saves (false,false).
            settings.LeaveGeofence = cbLeaveGeofence.Checked || cbOnceLeaveGeofence.Checked;

            settings.EnterGeofence = cbLeaveGeofence.Checked || cbEnterGeofence.Checked;

            // Spin editors may hold decimal, double or float values, so the value is converted
            // rather than unboxed.
            settings.Hours = Convert.ToDouble(cntPeriod.EditValue);

            // The sensor radios map the same way: SensorValue saves (true,true), OnceSensorValue
            // saves (true,false), OnceMaxValue saves (false,true) and MaxValue saves
            // (false,false).
            settings.GetMinMaxValues = cbSensorValue.Checked || cbOnceSensorValue.Checked;

            settings.GetMaxValue = cbSensorValue.Checked || cbOnceMaxValue.Checked;

            settings.Seconds = Convert.ToDouble(cntTime.EditValue);

            // When no operator is selected, SensorOperator keeps whatever value the new settings
            // object started with.
            if (cbmSensorOperators.EditValue != null)
                settings.SensorOperator = (Operator)cbmSensorOperators.EditValue;

            settings.SensorValue = Convert.ToSingle(cntSensorValue.EditValue);

            return settings;
        }

        public override void RestoreSettings(TaskContainerSettings settings)
        {
            var converted = settings as TaskConditionsSettings;
            if (converted == null) return;

            // When no parameter item matches, the current parameter selection and panel visibility
            // are left unchanged.
            var rightParameter =
                parametersList
                    .FirstOrDefault(tpi => tpi.SettingsParameter == converted.Parameter);

            if (rightParameter != null)
            {
                trlParameter.EditValue = rightParameter;
                // Invoked directly so the panel for the restored parameter is shown and the height
                // is recalculated before the other fields are filled.
                trlParameter_EditValueChanged(trlParameter, EventArgs.Empty);
            }

            cbmOperators.EditValue = settings.GetOperator();

            cbActSkipHandleByConditions.Checked = !converted.SkipCommHandle;

            // Called directly so cbmGeofenceType's enabled state follows the restored checkbox
            // value.
            CbActSkipHandleByConditions_CheckedChanged(cbActSkipHandleByConditions, EventArgs.Empty);

            trlDevice.EditValue = converted.DeviceGuid;

            cbmGeofenceType.EditValue = GF.Guid(converted.Geofence);

            // Reverses the mapping in GetSettings, for example LeaveGeofence=false and
            // EnterGeofence=true checks only cbEnterGeofence.
            cbLeaveGeofence.Checked = converted.LeaveGeofence && converted.EnterGeofence;
            cbOnceLeaveGeofence.Checked = converted.LeaveGeofence && !converted.EnterGeofence;

            cbEnterGeofence.Checked = !converted.LeaveGeofence && converted.EnterGeofence;
            cbOnceEnterGeofence.Checked = !converted.LeaveGeofence && !converted.EnterGeofence;

            cntPeriod.EditValue = converted.Hours;

            // Reverses the sensor mapping, for example GetMinMaxValues=false and GetMaxValue=true
            // checks only cbOnceMaxValue.
            cbSensorValue.Checked = converted.GetMinMaxValues && converted.GetMaxValue;
            cbOnceSensorValue.Checked = converted.GetMinMaxValues && !converted.GetMaxValue;

            cbMaxValue.Checked = !converted.GetMinMaxValues && !converted.GetMaxValue;
            cbOnceMaxValue.Checked = !converted.GetMinMaxValues && converted.GetMaxValue;

            cntTime.EditValue = converted.Seconds;

            cbmSensorOperators.EditValue = converted.SensorOperator;

            cntSensorValue.EditValue = converted.SensorValue;
        }

        private void trlParameter_EditValueChanged(object sender, EventArgs e)
        {
            var tpi = trlParameter.EditValue as TaskParameterItem;
            if (tpi != null)
            {
                // Date/time string parameters hide every condition panel, whatever their DataType.
                if (GeneralTypes.IsStringDateTime(tpi.SettingsParameter))
                {
                    panelControl3.Visible = false;
                    panelControl4.Visible = false;
                    panelControl2.Visible = false;
                }
                else
                {
                    // A DataType other than these three leaves panel visibility as it was.
                    switch (tpi.DataType)
                    {
                        case TaskParameterType.GeoFence:
                            panelControl3.Visible = true;
                            panelControl4.Visible = false;
                            panelControl2.Visible = false;
                            break;

                        case TaskParameterType.Sensor:
                            panelControl3.Visible = false;
                            panelControl4.Visible = true;
                            panelControl2.Visible = false;
                            break;

                        case TaskParameterType.Numeric:
                            panelControl3.Visible = false;
                            panelControl4.Visible = false;
                            panelControl2.Visible = true;
                            break;
                    }
                }
                TaskConditionsUC_Load();
            }
        }

        /// <summary>
        /// Height is panelControl1 plus the first visible panel, checked in the order geofence,
        /// sensor, numeric, plus cbmDataType when visible. For example a geofence parameter gives
        /// 33 + 100 + the cbmDataType height.
        /// </summary>
        private void TaskConditionsUC_Load()
        {
            int height = panelControl1.Height;

            if (panelControl3.Visible)
            {
                height += panelControl3.Height;
            }
            else if (panelControl4.Visible)
            {
                height += panelControl4.Height;
            }
            else if (panelControl2.Visible)
            {
                height += panelControl2.Height;
            }

            if (cbmDataType.Visible)
            {
                height += cbmDataType.Size.Height;
            }

            this.Height = height;

            //nur informieren wenn der Wert != null ist.
            if (ParentUC != null)
                ParentUC.RefreshSize();
        }

        /// <summary>
        /// Despite its name, this is a plain method and is not wired to an event. It loads the
        /// device property editor from the shell and copies its settings into trlDevice.
        /// </summary>
        private void TrlDevice_EditValueChanged()
        {
            var repositoryItem =
                General.GetPropEditor(ShellMethodsProvider.GetData(baseShellProvider, ActionType.Unknown,
                        new[] { PropType.Device },
                        CurrGuid, null, false, false, true)
                    ,
                    PropType.Device,
                    null) as DevExpress.XtraEditors.Repository
                .RepositoryItemTreeListLookUpEdit;

            // Leaves trlDevice as it is when the returned editor is not a tree list lookup.
            if (repositoryItem == null)
                return;

            trlDevice.Properties.Assign(repositoryItem);

            var treeList = trlDevice.Properties.TreeList;

            if (treeList != null)
            {
                // Preselects the device only when none is set, using the node at visible index 0.
                // A value set earlier, for example by RestoreSettings, is kept.
                if (trlDevice.EditValue == null)
                {
                    var rootNode = treeList.GetNodeByVisibleIndex(0);

                    var treeListNode =
                        treeList.GetDataRecordByNode(rootNode) as ElementTreeListNode;

                    if (treeListNode != null)
                        trlDevice.EditValue = treeListNode.Guid;
                }
            }
        }

        private void CbActSkipHandleByConditions_CheckedChanged(object sender, EventArgs e)
        {
            // The geofence type list starts disabled in the designer and is enabled only while
            // this box is checked.
            cbmGeofenceType.Enabled = cbActSkipHandleByConditions.Checked;
        }

        #endregion

        public override void SetColor(System.Drawing.Color _color)
        {
        }

        public void SetPanelColor(DevExpress.XtraEditors.PanelControl panelInfo, System.Drawing.Color _color)
        {
        }
    }
}
