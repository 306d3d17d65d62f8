/*
 * Edits two condition rows of a CorrByPrmsSettings object, one for the calibration track and one
 * for movement registration, in a grid whose operator column uses a symbol lookup.
 * GetControlSettings copies the stored conditions into the conditionItems rows and fills the
 * parameter lookup from the group's calculated parameters. SetControlSettings copies the rows
 * back, creating any missing condition object. Both handlers share the conditionItems array, so
 * row 0 maps to alineTrack and row 1 to registerMovement.
 */
using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptCorrByPrmsSheet : ModuleControl
    {
        /// <summary>
        /// Maps each Operator value to the symbol shown in the operator column; the Load handler
        /// sets the dropdown height to the array length so all six symbols appear at once.
        /// </summary>
        public LookUpEditItem[] operatorLookUpEditItems = new LookUpEditItem[]
            {
                new LookUpEditItem(Operator.Equ, "=" ),
                new LookUpEditItem(Operator.Less, "<" ),
                new LookUpEditItem(Operator.Greater, ">" ),
                new LookUpEditItem(Operator.Geq, "≥" ),
                new LookUpEditItem(Operator.Leq, "≤" ),
                new LookUpEditItem(Operator.Unequal, "≠" )
            };

        /// <summary>
        /// The order of these two rows matters because both settings handlers copy by index, so
        /// reordering or inserting rows changes which setting each row edits.
        /// </summary>
        [Translatable]
        public ConditionItem[] conditionItems = new ConditionItem[]
        {
            new ConditionItem("Калибрационный трек" , "any = any"),
            new ConditionItem( "Регистрация перемещения", "any ≠ any")
        };

        /// <summary>
        /// Конструктор.
        /// </summary>
        public DeviceDataHandlerGrpComOptCorrByPrmsSheet()
        {
            InitializeComponent();
        }
        private void DeviceDataHandlerGrpComOptCorrByPrmsSheet_Load(object sender, EventArgs e)
        {
            operatorLookUpEdit.DataSource = operatorLookUpEditItems;
            // The grid edits this same array in place, which is what the settings handlers later
            // read and write.
            gridControl.DataSource = conditionItems;

            operatorLookUpEdit.DropDownRows = operatorLookUpEditItems.Length;
        }
        private void DeviceDataHandlerGrpComOptCorrByPrmsSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            CorrByPrmsSettings correcSettings = e.SettingsObject as CorrByPrmsSettings;

            // Other settings types are ignored, leaving both the rows and the parameter lookup
            // unchanged.
            if (correcSettings == null)
                return;

            // A missing condition leaves the row's earlier values in place instead of clearing
            // them.
            if (correcSettings.alineTrack != null)
            {
                conditionItems[0].parameter = correcSettings.alineTrack.parameter;
                conditionItems[0].oper = correcSettings.alineTrack.oper;
                conditionItems[0].value = correcSettings.alineTrack.value;
            }

            if (correcSettings.registerMovement != null)
            {
                conditionItems[1].parameter = correcSettings.registerMovement.parameter;
                conditionItems[1].oper = correcSettings.registerMovement.oper;
                conditionItems[1].value = correcSettings.registerMovement.value;
            }

            // Only the first returned entry is used, looked up for the group given by e.Guid; if
            // that entry is not a CalcPrmsSettings the cast throws.
            CalcPrmsSettings cps = (CalcPrmsSettings)((IZennoDor)e.ShellProvider).GetMySettings(
                        SettingsType.CalcConditional,
                        ElementType.GROUP,
                        e.Guid,
                        InheritType.INHBRANCHACCESS)[0];

            Dictionary<string, string> prmsList = new Dictionary<string, string>();

            // Offers only single-value device parameters whose return type is numeric, boolean or
            // time; every other kind and return type is left out of the lookup.
            foreach (var param in cps.parameters.OfType<DeviceParameter>().Where(p => p.list == DevPrmsType.VALUE && (
                                                                            p.returnType == ReturnType.Bool ||
                                                                            p.returnType == ReturnType.Int ||
                                                                            p.returnType == ReturnType.Double ||
                                                                            p.returnType == ReturnType.UInt ||
                                                                            p.returnType == ReturnType.Time ||
                                                                            p.returnType == ReturnType.Long ||
                                                                            p.returnType == ReturnType.Byte ||
                                                                            p.returnType == ReturnType.Short ||
                                                                            p.returnType == ReturnType.Float)))
            {
                // Keyed by name, so a duplicate name keeps the last caption; for caption Speed and
                // name spd the shown text is Speed(spd).
                prmsList[param.name] = param.caption + "(" + param.name + ")";
            }

            var props = prmsList.Select(item => new LookUpEditItem(item.Key, item.Value)).ToArray();

            // Caps the visible dropdown at 20 rows: 7 parameters show 7 rows, while 35 show 20 and
            // scroll.
            int dropDownRows = props.Length < 20 ? props.Length : 20;

            destinationLookUpEdit.DataSource = props;

            destinationLookUpEdit.DropDownRows = dropDownRows;
        }
        private void DeviceDataHandlerGrpComOptCorrByPrmsSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            CorrByPrmsSettings correcSettings = e.SettingsObject as CorrByPrmsSettings;

            if (correcSettings == null)
                return;

            // Missing conditions are created first so the grid values are not lost on save.
            if (correcSettings.alineTrack == null)
            {
                correcSettings.alineTrack = new ConditionProps();
            }

            // Row 0 writes back to alineTrack and row 1 to registerMovement, mirroring the mapping
            // used when loading.
            correcSettings.alineTrack.parameter = conditionItems[0].parameter;
            correcSettings.alineTrack.oper = conditionItems[0].oper;
            correcSettings.alineTrack.value = conditionItems[0].value;

            if (correcSettings.registerMovement == null)
            {
                correcSettings.registerMovement = new ConditionProps();
            }

            correcSettings.registerMovement.parameter = conditionItems[1].parameter;
            correcSettings.registerMovement.oper = conditionItems[1].oper;
            correcSettings.registerMovement.value = conditionItems[1].value;
        }

        private void movementRegisterCondition_CheckedChanged(object sender, EventArgs e)
        {
            // The maintenance spinner can be edited only while the condition check box is ticked.
            registerMovementMaintenance.Enabled = movementRegisterCondition.Checked;
        }

        private void destinationLookUpEdit_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // The Delete button clears the chosen parameter by setting the editor value to null;
            // other buttons are not handled here.
            if (e.Button.Kind == ButtonPredefines.Delete)
            {
                (sender as LookUpEdit).EditValue = null;
            }
        }

        private void OperatorLookUpEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            GridLayoutExtenders.LookUpDisplayText(sender, e);
        }
    }
}
