using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    // The sheet's designer code (its fields are in the .Designer.cs, which has no InitializeComponent): the grid of the two
    // conditions (description, parameter, operator, value: ConditionItem's members), the movement's check and spin box.
    partial class DeviceDataHandlerGrpComOptCorrByPrmsSheet
    {
        private void InitializeComponent()
        {
            gridControl = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColumn1 = new GridColumn();
            parameter = new GridColumn();
            gridColumn3 = new GridColumn();
            gridColumn4 = new GridColumn();
            operatorLookUpEdit = new RepositoryItemLookUpEdit();
            repositoryItemSpinEdit1 = new RepositoryItemSpinEdit();
            destinationLookUpEdit = new RepositoryItemLookUpEdit();
            registerMovementMaintenance = new DevExpress.XtraEditors.SpinEdit();
            movementRegisterCondition = new DevExpress.XtraEditors.CheckEdit();
            SuspendLayout();

            gridControl.Location = new Point(0, 0);
            gridControl.Size = new Size(420, 77);
            gridControl.MainView = gridView1;
            gridControl.RepositoryItems.AddRange(new RepositoryItem[] { operatorLookUpEdit, repositoryItemSpinEdit1, destinationLookUpEdit });
            gridView1.GridControl = gridControl;
            gridView1.Columns.AddRange(new GridColumn[] { gridColumn1, parameter, gridColumn3, gridColumn4 });
            gridColumn1.FieldName = nameof(global::ZennoDor.Modules.DeviceDataHandler.ConditionItem.Description);
            gridColumn1.OptionsColumn.AllowEdit = false;
            parameter.FieldName = nameof(global::ZennoDor.Modules.DeviceDataHandler.ConditionItem.parameter);
            parameter.ColumnEdit = destinationLookUpEdit;
            gridColumn3.FieldName = nameof(global::ZennoDor.Modules.DeviceDataHandler.ConditionItem.oper);
            gridColumn3.ColumnEdit = operatorLookUpEdit;
            gridColumn4.FieldName = nameof(global::ZennoDor.Modules.DeviceDataHandler.ConditionItem.value);
            gridColumn4.ColumnEdit = repositoryItemSpinEdit1;
            for (int i = 0; i < gridView1.Columns.Count; i++)
            {
                gridView1.Columns[i].Visible = true;
                gridView1.Columns[i].VisibleIndex = i;
            }
            operatorLookUpEdit.DisplayMember = nameof(GarraTix.LookUpEditItem.Display);
            operatorLookUpEdit.ValueMember = nameof(GarraTix.LookUpEditItem.Value);
            operatorLookUpEdit.CustomDisplayText += OperatorLookUpEdit_CustomDisplayText;
            destinationLookUpEdit.DisplayMember = nameof(GarraTix.LookUpEditItem.Display);
            destinationLookUpEdit.ValueMember = nameof(GarraTix.LookUpEditItem.Value);
            destinationLookUpEdit.Buttons.Add(new EditorButton(ButtonPredefines.Delete));
            destinationLookUpEdit.ButtonPressed += destinationLookUpEdit_ButtonPressed;

            movementRegisterCondition.Location = new Point(0, 86);
            movementRegisterCondition.Size = new Size(300, 20);
            movementRegisterCondition.CheckedChanged += movementRegisterCondition_CheckedChanged;
            registerMovementMaintenance.Location = new Point(306, 86);
            registerMovementMaintenance.Size = new Size(114, 20);
            registerMovementMaintenance.Enabled = false;

            Controls.Add(gridControl);
            Controls.Add(movementRegisterCondition);
            Controls.Add(registerMovementMaintenance);
            Size = new Size(420, 110);
            // the sheet's caption, as 037's copy of the sheet reads it
            Text = global::ResourceStrings.DecryptString("", 60921);
            Load += DeviceDataHandlerGrpComOptCorrByPrmsSheet_Load;
            GetControlSettings += DeviceDataHandlerGrpComOptCorrByPrmsSheet_GetControlSettings;
            SetControlSettings += DeviceDataHandlerGrpComOptCorrByPrmsSheet_SetControlSettings;
            ResumeLayout(false);
        }
    }
}
