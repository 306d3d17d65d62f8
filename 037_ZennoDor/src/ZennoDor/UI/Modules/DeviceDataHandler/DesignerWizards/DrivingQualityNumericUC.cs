/*
 * A WinForms user control for editing a numeric driving-quality setup: a period in minutes, a
 * minimum speed, and a grid of min/max ranges, each with an hour-violation value. SetSettings puts
 * a settings object into the spin editors and binds its limit list to the grid. GetSettings reads
 * them back, dropping empty rows and sorting the rest. Each cell edit is checked against a cloned
 * copy of the list before it is accepted, and leaving the grid re-sorts the list. The Insert and
 * Delete keys and a per-row delete button add and remove rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public class DrivingQualityNumericUC : UserControl
    {
        private IContainer components;
        private GridControl parkLimitsGridControl;
        private GridView parkingSettingsViewView;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private GridColumn columnHourViolation;
        private BindingSource bindingSource;
        private SpinEdit validparkPeriodOfTimeSpinEdit;
        private LabelControl labelControl4;
        private PanelControl panelControl3;
        private GroupControl groupControl1;
        private PanelControl panelControl1;
        private RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private PanelControl panelControl2;
        private LabelControl labelControl3;
        private SpinEdit minSpeedSpinEdit;
        private RepositoryItemSpinEdit repositoryItemSpinEdit2;

        /// <summary>
        /// These public captions are the error texts the validation handler shows: one when a min
        /// exceeds its max, one when ranges intersect.
        /// </summary>
        [Translatable]
        public string str_MinGreaterMax = "Min greater Max Limit";
        [Translatable]
        public string str_Intersection = "Intersection";

        public DrivingQualityNumericUC()
        {
            InitializeComponent();
            // Starting with an empty list gives the grid, GetSettings and the key handlers a list
            // to work with before SetSettings is called.
            bindingSource.DataSource = new List<ViolationLimit>();
        }

        public DrivingQualityNumericSettings GetSettings()
        {
            // Any data source that is not a ViolationLimit list is treated as an empty list, so
            // the result still carries the two spin values.
            if (!(bindingSource.DataSource is List<ViolationLimit> dataSource))
                dataSource = new List<ViolationLimit>();

            // Rows whose min and max are both null, such as a new row left blank, are dropped; the
            // rest are put in ViolationLimit's own order.
            var violationLimitList = dataSource.Where((e => e.MinValue.HasValue || e.MaxValue.HasValue)).ToList();
            violationLimitList.Sort();

            // The spin editors box their values as decimal, so each value is unboxed to decimal
            // before it is narrowed to int.
            return new DrivingQualityNumericSettings((int)(decimal)validparkPeriodOfTimeSpinEdit.EditValue,
                (int)(decimal)minSpeedSpinEdit.EditValue, violationLimitList);
        }

        public void SetSettings(DrivingQualityNumericSettings settings)
        {
            if (settings == null)
                return;
            // The grid edits the settings' own list and its ViolationLimit objects in place, not a
            // copy.
            bindingSource.DataSource = settings.ViolationLimits;
            parkLimitsGridControl.RefreshDataSource();
            validparkPeriodOfTimeSpinEdit.EditValue = settings.PeriodOfTime;
            minSpeedSpinEdit.EditValue = settings.MinSpeedLimit;
        }

        public void SetCaptionAndStrings(string Caption, string ColumnMin, string ColumnMax)
        {
            groupControl1.Text = Caption;
            gridColumn1.Caption = ColumnMin;
            gridColumn2.Caption = ColumnMax;
        }

        public void HideSpeedFilterPanel()
        {
            panelControl2.Visible = false;
        }

        private void ParkingSettingsView_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            // A negative handle means the new-item row at the bottom, and it is taken to be the
            // list's last element. For example, with 3 limits it is read as index 2.
            int focusedRow = parkingSettingsViewView.FocusedRowHandle;
            // The candidate value is written into a clone, so the bound rows stay untouched unless
            // the whole list passes ViolationExtenders.IsValid.
            List<ViolationLimit> limits = GlobalSettingsExtenders.CloneObject(bindingSource.DataSource as List<ViolationLimit>);
            if (parkingSettingsViewView.FocusedColumn == gridColumn1)
            {
                ViolationLimit violationLimit = limits[focusedRow < 0 ? limits.Count - 1 : focusedRow];
                violationLimit.MinValue = e.Value == null ? (double?)null : (double)(decimal)e.Value;
            }
            else if (parkingSettingsViewView.FocusedColumn == gridColumn2)
            {
                ViolationLimit violationLimit = limits[focusedRow < 0 ? limits.Count - 1 : focusedRow];
                violationLimit.MaxValue = e.Value == null ? (double?)null : (double)(decimal)e.Value;
            }
            ViolationExtenders.ViolationItemError error = ViolationExtenders.IsValid(limits);
            // A null source clones to null and is accepted. Otherwise only NoErrors is valid, and
            // the error kind picks the text below.
            e.Valid = limits == null || error == ViolationExtenders.ViolationItemError.NoErrors;
            if (e.Valid)
                return;
            if (error == ViolationExtenders.ViolationItemError.InValidMinMaxValues)
            {
                e.ErrorText = str_MinGreaterMax;
            }
            else if (error == ViolationExtenders.ViolationItemError.IntersectionError)
            {
                e.ErrorText = str_Intersection;
            }
        }

        private void ParkLimitsGridControl_Leave(object sender, EventArgs e)
        {
            // On leaving the grid, a cell that is in error has its editor discarded and its error
            // cleared. Otherwise the pending edit is committed before sorting.
            bool hasColumnErrors = parkingSettingsViewView.HasColumnErrors;
            if (hasColumnErrors)
            {
                parkingSettingsViewView.HideEditor();
                parkingSettingsViewView.ClearColumnErrors();
            }
            else
                parkingSettingsViewView.CloseEditor();
            if (!(bindingSource.DataSource is List<ViolationLimit> dataSource))
                dataSource = new List<ViolationLimit>();
            // Sorting here makes the grid show the ranges in order once editing ends, matching the
            // order GetSettings returns.
            dataSource.Sort();
            bindingSource.DataSource = dataSource;
            parkLimitsGridControl.RefreshDataSource();
        }

        private void RepositoryItemSpinEdit2_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            switch (e.Button.Kind)
            {
                case ButtonPredefines.Delete:
                    int focusedRowHandle = parkingSettingsViewView.FocusedRowHandle;
                    parkingSettingsViewView.DeleteRow(focusedRowHandle);
                    // When the last row is deleted, focus moves back to the new last row. For
                    // example, with 3 rows, deleting handle 2 leaves DataRowCount 2 and focus on
                    // 1.
                    if (focusedRowHandle >= parkingSettingsViewView.DataRowCount)
                    {
                        int lastRow = parkingSettingsViewView.DataRowCount - 1;
                        parkingSettingsViewView.FocusedRowHandle = lastRow;
                    }
                    parkingSettingsViewView.SelectRow(parkingSettingsViewView.FocusedRowHandle);
                    break;
            }
        }

        private void ParkingSettingsView_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Insert:
                    parkingSettingsViewView.ClearSelection();
                    List<ViolationLimit> limits = bindingSource.DataSource as List<ViolationLimit>;
                    // The visible index equal to the row count is the one just past the data,
                    // which is the new-item row at the bottom.
                    parkingSettingsViewView.FocusedRowHandle = parkingSettingsViewView.GetVisibleRowHandle(limits.Count);
                    e.Handled = true;
                    break;
                case Keys.Delete:
                    // BeginUpdate and EndUpdate group the deletions so the view redraws once.
                    parkingSettingsViewView.BeginUpdate();
                    int visibleIndex1 =
                        parkingSettingsViewView.GetVisibleIndex(parkingSettingsViewView.FocusedRowHandle);
                    int[] selectedRows = parkingSettingsViewView.GetSelectedRows();
                    // Rows are deleted from last to first so the handles not yet deleted stay
                    // valid. Each deleted row above the focus moves the focused index up by one:
                    // with focus at 4 and rows 1 and 2 selected, focus ends at 2.
                    for (int index = selectedRows.Length - 1; index >= 0; --index)
                    {
                        int rowHandle = selectedRows[index];
                        int visibleIndex2 = parkingSettingsViewView.GetVisibleIndex(rowHandle);
                        if (visibleIndex2 < visibleIndex1)
                            --visibleIndex1;
                        parkingSettingsViewView.DeleteRow(rowHandle);
                    }
                    List<ViolationLimit> dataSource =
                        bindingSource.DataSource as List<ViolationLimit>;
                    // If the focused index is past the end after deletion, it is clamped to the
                    // last remaining row.
                    if (visibleIndex1 >= dataSource.Count)
                        visibleIndex1 = dataSource.Count - 1;
                    parkingSettingsViewView.FocusedRowHandle = parkingSettingsViewView.GetVisibleRowHandle(visibleIndex1);
                    parkingSettingsViewView.SelectRow(parkingSettingsViewView.FocusedRowHandle);
                    parkingSettingsViewView.EndUpdate();
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Releases the designer components container along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The min and max columns share one fractional spin editor. The hour
        /// column uses an integer spin editor with a delete button wired to
        /// RepositoryItemSpinEdit2_ButtonPressed. The grid allows multi-select and shows the
        /// new-item row at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            parkLimitsGridControl = new GridControl();
            bindingSource = new BindingSource(components);
            parkingSettingsViewView = new GridView();
            gridColumn1 = new GridColumn();
            repositoryItemSpinEdit1 = new RepositoryItemSpinEdit();
            gridColumn2 = new GridColumn();
            columnHourViolation = new GridColumn();
            repositoryItemSpinEdit2 = new RepositoryItemSpinEdit();
            validparkPeriodOfTimeSpinEdit = new SpinEdit();
            labelControl4 = new LabelControl();
            panelControl3 = new PanelControl();
            groupControl1 = new GroupControl();
            panelControl1 = new PanelControl();
            panelControl2 = new PanelControl();
            labelControl3 = new LabelControl();
            minSpeedSpinEdit = new SpinEdit();
            ((System.ComponentModel.ISupportInitialize)parkLimitsGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)parkingSettingsViewView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemSpinEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemSpinEdit2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)validparkPeriodOfTimeSpinEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelControl3).BeginInit();
            panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControl2).BeginInit();
            panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)minSpeedSpinEdit.Properties).BeginInit();
            SuspendLayout();
            parkLimitsGridControl.DataSource = bindingSource;
            parkLimitsGridControl.Dock = DockStyle.Fill;
            parkLimitsGridControl.Location = new System.Drawing.Point(0, 0);
            parkLimitsGridControl.MainView = parkingSettingsViewView;
            parkLimitsGridControl.Name = "ParkLimitsGC";
            parkLimitsGridControl.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemSpinEdit1, repositoryItemSpinEdit2 });
            parkLimitsGridControl.Size = new System.Drawing.Size(499, 113);
            parkLimitsGridControl.TabIndex = 0;
            parkLimitsGridControl.ViewCollection.AddRange(new BaseView[] { parkingSettingsViewView });
            parkLimitsGridControl.Leave += ParkLimitsGridControl_Leave;
            parkingSettingsViewView.Columns.AddRange(new GridColumn[] { gridColumn1, gridColumn2, columnHourViolation });
            parkingSettingsViewView.FocusRectStyle = DrawFocusRectStyle.None;
            parkingSettingsViewView.GridControl = parkLimitsGridControl;
            parkingSettingsViewView.Name = "ParkLimitsGV";
            parkingSettingsViewView.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            parkingSettingsViewView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
            parkingSettingsViewView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
            parkingSettingsViewView.OptionsCustomization.AllowColumnMoving = false;
            parkingSettingsViewView.OptionsCustomization.AllowColumnResizing = false;
            parkingSettingsViewView.OptionsCustomization.AllowFilter = false;
            parkingSettingsViewView.OptionsCustomization.AllowGroup = false;
            parkingSettingsViewView.OptionsCustomization.AllowQuickHideColumns = false;
            parkingSettingsViewView.OptionsCustomization.AllowSort = false;
            parkingSettingsViewView.OptionsFind.AllowFindPanel = false;
            parkingSettingsViewView.OptionsMenu.EnableColumnMenu = false;
            parkingSettingsViewView.OptionsMenu.EnableFooterMenu = false;
            parkingSettingsViewView.OptionsNavigation.AutoFocusNewRow = true;
            parkingSettingsViewView.OptionsNavigation.EnterMoveNextColumn = true;
            parkingSettingsViewView.OptionsSelection.EnableAppearanceFocusedCell = false;
            parkingSettingsViewView.OptionsSelection.MultiSelect = true;
            parkingSettingsViewView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            parkingSettingsViewView.OptionsView.ShowDetailButtons = false;
            parkingSettingsViewView.OptionsView.ShowGroupPanel = false;
            parkingSettingsViewView.ValidatingEditor += ParkingSettingsView_ValidatingEditor;
            parkingSettingsViewView.KeyDown += ParkingSettingsView_KeyDown;
            gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn1.Caption = "Min limit c/h";
            gridColumn1.ColumnEdit = repositoryItemSpinEdit1;
            gridColumn1.FieldName = "MinValue";
            gridColumn1.Name = "columnMin";
            gridColumn1.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 0;
            gridColumn1.Width = 140;
            gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn2.Caption = "Max limit c/h";
            gridColumn2.ColumnEdit = repositoryItemSpinEdit1;
            gridColumn2.FieldName = "MaxValue";
            gridColumn2.Name = "columnMax";
            gridColumn2.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
            gridColumn2.Visible = true;
            gridColumn2.VisibleIndex = 1;
            gridColumn2.Width = 140;
            columnHourViolation.AppearanceHeader.Options.UseTextOptions = true;
            columnHourViolation.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            columnHourViolation.Caption = "Limit set in time";
            columnHourViolation.ColumnEdit = repositoryItemSpinEdit2;
            columnHourViolation.FieldName = "HourViolation";
            columnHourViolation.Name = "columnHourViolation";
            columnHourViolation.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            columnHourViolation.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
            columnHourViolation.Visible = true;
            columnHourViolation.VisibleIndex = 2;
            columnHourViolation.Width = 212;
            panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl3.Controls.Add(labelControl4);
            panelControl3.Controls.Add(validparkPeriodOfTimeSpinEdit);
            panelControl3.Dock = DockStyle.Top;
            panelControl3.Location = new System.Drawing.Point(2, 23);
            panelControl3.Name = "panelControl3";
            panelControl3.Size = new System.Drawing.Size(499, 30);
            panelControl3.TabIndex = 3;
            validparkPeriodOfTimeSpinEdit.EditValue = 60m;
            validparkPeriodOfTimeSpinEdit.Location = new System.Drawing.Point(126, 6);
            validparkPeriodOfTimeSpinEdit.Name = "validparkPeriodOfTimeSpinEdit";
            validparkPeriodOfTimeSpinEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            validparkPeriodOfTimeSpinEdit.Properties.IsFloatValue = false;
            ((RepositoryItemTextEdit)validparkPeriodOfTimeSpinEdit.Properties).Mask.EditMask = "N00";
            ((RepositoryItemTextEdit)validparkPeriodOfTimeSpinEdit.Properties).Mask.UseMaskAsDisplayFormat = true;
            validparkPeriodOfTimeSpinEdit.Properties.MaxValue = new decimal(new int[] { 1410065407, 2, 0, 0 });
            validparkPeriodOfTimeSpinEdit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            validparkPeriodOfTimeSpinEdit.Size = new System.Drawing.Size(100, 20);
            validparkPeriodOfTimeSpinEdit.TabIndex = 1;
            labelControl4.Location = new System.Drawing.Point(7, 9);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new System.Drawing.Size(82, 13);
            labelControl4.TabIndex = 2;
            labelControl4.Text = "Period of time, m :";
            groupControl1.Controls.Add(panelControl1);
            groupControl1.Controls.Add(panelControl2);
            groupControl1.Controls.Add(panelControl3);
            groupControl1.Dock = DockStyle.Fill;
            groupControl1.Location = new System.Drawing.Point(0, 0);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(503, 193);
            groupControl1.TabIndex = 3;
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(parkLimitsGridControl);
            panelControl1.Dock = DockStyle.Fill;
            panelControl1.Location = new System.Drawing.Point(2, 78);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(499, 113);
            panelControl1.TabIndex = 4;
            repositoryItemSpinEdit1.AutoHeight = false;
            repositoryItemSpinEdit1.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            ((RepositoryItemTextEdit)repositoryItemSpinEdit1).Mask.UseMaskAsDisplayFormat = true;
            repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            repositoryItemSpinEdit2.AutoHeight = false;
            repositoryItemSpinEdit2.Buttons.AddRange(new EditorButton[]
            {
          new EditorButton(ButtonPredefines.Combo), new EditorButton(ButtonPredefines.Delete)
            });
            ((RepositoryItemTextEdit)repositoryItemSpinEdit2).Mask.EditMask = "N00";
            ((RepositoryItemTextEdit)repositoryItemSpinEdit2).Mask.UseMaskAsDisplayFormat = true;
            repositoryItemSpinEdit2.MaxValue = new decimal(new int[] { 1410065407, 2, 0, 0 });
            repositoryItemSpinEdit2.IsFloatValue = false;
            repositoryItemSpinEdit2.Name = "repositoryItemSpinEdit2";
            repositoryItemSpinEdit2.ButtonPressed += RepositoryItemSpinEdit2_ButtonPressed;
            panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl2.Controls.Add(labelControl3);
            panelControl2.Controls.Add(minSpeedSpinEdit);
            panelControl2.Dock = DockStyle.Top;
            panelControl2.Location = new System.Drawing.Point(2, 53);
            panelControl2.Name = "panelControl2";
            panelControl2.Size = new System.Drawing.Size(499, 25);
            panelControl2.TabIndex = 5;
            labelControl3.Location = new System.Drawing.Point(7, 4);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(86, 13);
            labelControl3.TabIndex = 2;
            labelControl3.Text = "Minimum Speed :";
            minSpeedSpinEdit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            minSpeedSpinEdit.Location = new System.Drawing.Point(126, 1);
            minSpeedSpinEdit.Name = "minSpeedSpinEdit";
            minSpeedSpinEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            minSpeedSpinEdit.Properties.IsFloatValue = false;
            ((RepositoryItemTextEdit)minSpeedSpinEdit.Properties).Mask.EditMask = "N00";
            ((RepositoryItemTextEdit)minSpeedSpinEdit.Properties).Mask.UseMaskAsDisplayFormat = true;
            minSpeedSpinEdit.Properties.MaxValue = new decimal(new int[] { 1410065407, 2, 0, 0 });
            minSpeedSpinEdit.Size = new System.Drawing.Size(100, 20);
            minSpeedSpinEdit.TabIndex = 1;
            AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(groupControl1);
            Name = "DrivingQualityNumericUC";
            Size = new System.Drawing.Size(503, 193);
            ((System.ComponentModel.ISupportInitialize)parkLimitsGridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)bindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)parkingSettingsViewView).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemSpinEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemSpinEdit2).EndInit();
            ((System.ComponentModel.ISupportInitialize)validparkPeriodOfTimeSpinEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelControl3).EndInit();
            panelControl3.ResumeLayout(false);
            panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelControl2).EndInit();
            panelControl2.ResumeLayout(false);
            panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)minSpeedSpinEdit.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
