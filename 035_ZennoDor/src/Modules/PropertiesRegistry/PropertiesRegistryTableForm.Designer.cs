using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using GarraTix;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Repository;
using GarraTix.Classes;

namespace ZennoDor.Modules.PropertiesRegistry
{
partial class PropertiesRegistryTableForm
{
    #region Fields
    
    private IContainer components;
    private DevExpress.XtraGrid.GridControl tableGridControl;
    private DevExpress.XtraGrid.Views.Grid.GridView tableGridView;
    private DevExpress.XtraGrid.Columns.GridColumn startDateTimeColumn;
    private DevExpress.XtraGrid.Columns.GridColumn valueColumn;
    private DevExpress.XtraEditors.SimpleButton cancelSimpleButton;
    private DevExpress.XtraEditors.SimpleButton okSimpleButton;
    private System.Windows.Forms.BindingSource tableBindingSource;
    private DevExpress.XtraGrid.Columns.GridColumn endDateTimeColumn;
    private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit dateEditEndDateTime;
    private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEditCalibration;
    private DevExpress.XtraGrid.Columns.GridColumn tareColumn;
    private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoEdit;
    private System.Windows.Forms.OpenFileDialog openFileDialog;
    private DevExpress.Utils.ToolTipController toolTipController;
    
    #endregion

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    
    #region Windows Form Designer generated code
    
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.tableGridControl = new DevExpress.XtraGrid.GridControl();
        this.tableBindingSource = new System.Windows.Forms.BindingSource(this.components);
        this.tableGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.startDateTimeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.dateEditEndDateTime = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
        this.endDateTimeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.valueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.repositoryItemMemoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
        this.repositoryItemPopupContainerEditCalibration = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
        this.tareColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.okSimpleButton = new DevExpress.XtraEditors.SimpleButton();
        this.cancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
        this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
        this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.tableGridControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.tableBindingSource)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.tableGridView)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateEditEndDateTime)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateEditEndDateTime.CalendarTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEditCalibration)).BeginInit();
        this.SuspendLayout();
        // 
        // tableGridControl
        // 
        this.tableGridControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                    | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.tableGridControl.Cursor = System.Windows.Forms.Cursors.Default;
        this.tableGridControl.DataSource = this.tableBindingSource;
        this.tableGridControl.Location = new System.Drawing.Point(9, 9);
        this.tableGridControl.MainView = this.tableGridView;
        this.tableGridControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
        this.tableGridControl.Name = "tableGridControl";
        this.tableGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.dateEditEndDateTime,
            this.repositoryItemPopupContainerEditCalibration,
            this.repositoryItemMemoEdit});
        this.tableGridControl.Size = new System.Drawing.Size(649, 204);
        this.tableGridControl.TabIndex = 0;
        this.tableGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.tableGridView});
        // 
        // tableGridView
        // 
        this.tableGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.startDateTimeColumn,
            this.endDateTimeColumn,
            this.valueColumn,
            this.tareColumn});
        this.tableGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
        this.tableGridView.GridControl = this.tableGridControl;
        this.tableGridView.Name = "tableGridView";
        this.tableGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
        this.tableGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
        this.tableGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
        this.tableGridView.OptionsBehavior.FocusLeaveOnTab = true;
        this.tableGridView.OptionsCustomization.AllowColumnMoving = false;
        this.tableGridView.OptionsCustomization.AllowFilter = false;
        this.tableGridView.OptionsCustomization.AllowGroup = false;
        this.tableGridView.OptionsCustomization.AllowQuickHideColumns = false;
        this.tableGridView.OptionsMenu.EnableColumnMenu = false;
        this.tableGridView.OptionsMenu.EnableFooterMenu = false;
        this.tableGridView.OptionsMenu.EnableGroupPanelMenu = false;
        this.tableGridView.OptionsMenu.ShowAutoFilterRowItem = false;
        this.tableGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
        this.tableGridView.OptionsMenu.ShowSplitItem = false;
        this.tableGridView.OptionsPrint.AutoWidth = false;
        this.tableGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.tableGridView.OptionsSelection.MultiSelect = true;
        this.tableGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
        this.tableGridView.OptionsView.ShowGroupPanel = false;
        this.tableGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
        this.tableGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
        this.tableGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.startDateTimeColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
        this.tableGridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.GridView1CustomRowCellEdit);
        this.tableGridView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.TableGridView_InitNewRow);
        this.tableGridView.HiddenEditor += new System.EventHandler(this.TableGridView_HiddenEditor);
        this.tableGridView.ShownEditor += new System.EventHandler(this.TableGridView_ShownEditor);
        this.tableGridView.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.TableGridView_InvalidRowException);
        this.tableGridView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.TableGridView_ValidateRow);
        this.tableGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TableGridView_KeyDown);
        this.tableGridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.TableGridView_ValidatingEditor);
        // 
        // startDateTimeColumn
        // 
        this.startDateTimeColumn.AppearanceCell.Options.UseTextOptions = true;
        this.startDateTimeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.startDateTimeColumn.AppearanceHeader.Options.UseTextOptions = true;
        this.startDateTimeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.startDateTimeColumn.Caption = "Start Date/Time";
        this.startDateTimeColumn.ColumnEdit = this.dateEditEndDateTime;
        this.startDateTimeColumn.FieldName = "StartDate";
        this.startDateTimeColumn.Name = "startDateTimeColumn";
        this.startDateTimeColumn.OptionsColumn.AllowMove = false;
        this.startDateTimeColumn.OptionsColumn.FixedWidth = true;
        this.startDateTimeColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
        this.startDateTimeColumn.Visible = true;
        this.startDateTimeColumn.VisibleIndex = 0;
        this.startDateTimeColumn.Width = 140;
        // 
        // dateEditEndDateTime
        // 
        this.dateEditEndDateTime.AutoHeight = false;
        this.dateEditEndDateTime.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.dateEditEndDateTime.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
        this.dateEditEndDateTime.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.dateEditEndDateTime.Mask.EditMask = "g";
        this.dateEditEndDateTime.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
        this.dateEditEndDateTime.Mask.UseMaskAsDisplayFormat = true;
        this.dateEditEndDateTime.MaxValue = new DateTime(2099, 12, 31, 23, 59, 00, DateTimeKind.Unspecified);
        this.dateEditEndDateTime.MinValue = new DateTime(2000, 1, 1, 0, 0, 0, 0);
        this.dateEditEndDateTime.Name = "dateEditEndDateTime";
        this.dateEditEndDateTime.QueryProcessKey += new DevExpress.XtraEditors.Controls.QueryProcessKeyEventHandler(this.FormatType_QueryProcessKey);
        // 
        // endDateTimeColumn
        // 
        this.endDateTimeColumn.AppearanceCell.Options.UseTextOptions = true;
        this.endDateTimeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.endDateTimeColumn.AppearanceHeader.Options.UseTextOptions = true;
        this.endDateTimeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.endDateTimeColumn.Caption = "End Date/Time";
        this.endDateTimeColumn.ColumnEdit = this.dateEditEndDateTime;
        this.endDateTimeColumn.FieldName = "EndDate";
        this.endDateTimeColumn.Name = "endDateTimeColumn";
        this.endDateTimeColumn.OptionsColumn.AllowMove = false;
        this.endDateTimeColumn.OptionsColumn.FixedWidth = true;
        this.endDateTimeColumn.Visible = true;
        this.endDateTimeColumn.VisibleIndex = 1;
        this.endDateTimeColumn.Width = 140;
        // 
        // valueColumn
        // 
        this.valueColumn.AppearanceHeader.Options.UseTextOptions = true;
        this.valueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.valueColumn.Caption = "Value";
        this.valueColumn.FieldName = "RegistryValue";
        this.valueColumn.Name = "valueColumn";
        this.valueColumn.OptionsColumn.AllowMove = false;
        this.valueColumn.Visible = true;
        this.valueColumn.VisibleIndex = 2;
        this.valueColumn.Width = 163;
        // 
        // tareColumn
        // 
        this.tareColumn.AppearanceHeader.Options.UseTextOptions = true;
        this.tareColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.tareColumn.Caption = "Tare";
        this.tareColumn.ColumnEdit = this.repositoryItemMemoEdit;
        this.tareColumn.FieldName = "TareTable";
        this.tareColumn.Name = "tareColumn";
        this.tareColumn.OptionsColumn.AllowMove = false;
        this.tareColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.tareColumn.Visible = true;
        this.tareColumn.VisibleIndex = 3;
        this.tareColumn.Width = 188;
        // 
        // repositoryItemMemoEdit
        // 
        this.repositoryItemMemoEdit.AutoHeight = false;
        this.repositoryItemMemoEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.repositoryItemMemoEdit.Name = "repositoryItemMemoEdit";
        this.repositoryItemMemoEdit.PopupFormSize = new Size(10, 10);
        this.repositoryItemMemoEdit.ShowIcon = false;
        this.repositoryItemMemoEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.RepositoryItemMemoEdit_QueryPopUp);
        // 
        // repositoryItemPopupContainerEditCalibration
        // 
        this.repositoryItemPopupContainerEditCalibration.AutoHeight = false;
        this.repositoryItemPopupContainerEditCalibration.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.repositoryItemPopupContainerEditCalibration.Name = "repositoryItemPopupContainerEditCalibration";
        // 
        // cancelSimpleButton
        // 
        this.cancelSimpleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.cancelSimpleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelSimpleButton.Location = new System.Drawing.Point(578, 222);
        this.cancelSimpleButton.Margin = new System.Windows.Forms.Padding(0);
        this.cancelSimpleButton.Name = "cancelSimpleButton";
        this.cancelSimpleButton.Size = new System.Drawing.Size(80, 23);
        this.cancelSimpleButton.TabIndex = 2;
        this.cancelSimpleButton.Text = "Cancel";
        this.cancelSimpleButton.Click += new EventHandler(this.CancelSimpleButton_Click);
        // 
        // okSimpleButton
        // 
        this.okSimpleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.okSimpleButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.okSimpleButton.Location = new System.Drawing.Point(494, 222);
        this.okSimpleButton.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
        this.okSimpleButton.Name = "okSimpleButton";
        this.okSimpleButton.Size = new System.Drawing.Size(80, 23);
        this.okSimpleButton.TabIndex = 1;
        this.okSimpleButton.Text = "Ok";
        this.okSimpleButton.Click += new EventHandler(this.OkSimpleButton_Click);
        // 
        // toolTipController
        // 
        this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
        this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.ToolTipController_GetActiveObjectInfo);
        // 
        // PropertiesRegistryTableForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(667, 254);
        this.Controls.Add(this.cancelSimpleButton);
        this.Controls.Add(this.okSimpleButton);
        this.Controls.Add(this.tableGridControl);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(420, 240);
        this.Name = "PropertiesRegistryTableForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Properties Value";
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormTable_FormClosed);
        this.Load += new EventHandler(this.FormTable_Load);
        this.Shown += new EventHandler(this.FormTable_Shown);
        ((System.ComponentModel.ISupportInitialize)(this.tableGridControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.tableBindingSource)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.tableGridView)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateEditEndDateTime.CalendarTimeProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateEditEndDateTime)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEditCalibration)).EndInit();
        this.ResumeLayout(false);
    }
    
    #endregion
}
}
