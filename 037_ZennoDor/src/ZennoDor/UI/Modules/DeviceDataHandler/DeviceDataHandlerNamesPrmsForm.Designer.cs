namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.Utils;
    
    partial class DeviceDataHandlerNamesPrmsForm
    {
        internal HashSet<string> BaseParameterNames;
        private IContainer components;
        GridControl gridControl;
        GridView gridView;
        GridColumn nameColumn;
        SimpleButton okButton, cancelButton;
        internal BindingSource parametersSource;
        GridColumn commentColumn;
        GridColumn typeColumn;
        RepositoryItemButtonEdit nameButtonEdit;
        RepositoryItemLookUpEdit typeLookUpEdit;
        
        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }        

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            gridControl = new GridControl();
            parametersSource = new BindingSource(components);
            gridView = new GridView();
            nameColumn = new GridColumn();
            nameButtonEdit = new RepositoryItemButtonEdit();
            commentColumn = new GridColumn();
            typeColumn = new GridColumn();
            typeLookUpEdit = new RepositoryItemLookUpEdit();
            okButton = new SimpleButton();
            cancelButton = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(parametersSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(nameButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(typeLookUpEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left) 
                        | AnchorStyles.Right));
            this.gridControl.DataSource = parametersSource;
            this.gridControl.Location = new Point(0, 0);
            this.gridControl.MainView = gridView;
            this.gridControl.Name = nameof(gridControl);
            this.gridControl.RepositoryItems.AddRange(new RepositoryItem[] {
            this.nameButtonEdit,
            this.typeLookUpEdit});
            this.gridControl.Size = new Size(547, 391);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new BaseView[] {
            gridView});
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new GridColumn[] {
            this.nameColumn,
            this.commentColumn,
            this.typeColumn});
            this.gridView.FocusRectStyle = DrawFocusRectStyle.None;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = nameof(gridView);
            this.gridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
            this.gridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsCustomization.AllowSort = false;
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsMenu.EnableFooterMenu = false;
            this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridView.OptionsNavigation.UseTabKey = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.gridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this.gridView.GroupFormat = "[#image] {1} {2}";
            this.gridView.InitNewRow += this.OnInitNewRow;
            this.gridView.KeyDown += this.OnGridKeyDown;
            this.gridView.ValidatingEditor += this.OnValidatingEditor;
            // 
            // nameColumn
            // 
            this.nameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.nameColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.nameColumn.Caption = "Название";
            this.nameColumn.ColumnEdit = this.nameButtonEdit;
            this.nameColumn.FieldName = "name";
            this.nameColumn.Name = "name";
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 0;
            this.nameColumn.Width = 223;
            // 
            // nameButtonEdit
            // 
            this.nameButtonEdit.AutoHeight = false;
            this.nameButtonEdit.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.DropDown)});
            this.nameButtonEdit.Name = "repositoryItemComboBox1";
            this.nameButtonEdit.ButtonPressed += this.OnNameButtonPressed;
            this.nameButtonEdit.KeyPress += this.OnNameKeyPress;
            // 
            // commentColumn
            // 
            this.commentColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.commentColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.commentColumn.Caption = "Комментарий";
            this.commentColumn.FieldName = "_description";
            this.commentColumn.Name = "comment";
            this.commentColumn.OptionsColumn.AllowSize = false;
            this.commentColumn.Visible = true;
            this.commentColumn.VisibleIndex = 1;
            this.commentColumn.Width = 224;
            // 
            // typeColumn
            // 
            this.typeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.typeColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.typeColumn.Caption = "Тип";
            this.typeColumn.ColumnEdit = this.typeLookUpEdit;
            this.typeColumn.FieldName = "returnType";
            this.typeColumn.Name = "typeText";
            this.typeColumn.OptionsColumn.AllowSize = false;
            this.typeColumn.OptionsColumn.FixedWidth = true;
            this.typeColumn.Visible = true;
            this.typeColumn.VisibleIndex = 2;
            this.typeColumn.Width = 100;
            // 
            // typeLookUpEdit
            // 
            this.typeLookUpEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.typeLookUpEdit.AutoHeight = false;
            this.typeLookUpEdit.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.typeLookUpEdit.Columns.AddRange(new LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("typeText", "Тип", 23, FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.typeLookUpEdit.DisplayMember = "typeText";
            this.typeLookUpEdit.Name = "repositoryItemLookUpEdit1";
            this.typeLookUpEdit.NullText = "";
            this.typeLookUpEdit.PopupFormMinSize = new Size(23, 0);
            this.typeLookUpEdit.ShowFooter = false;
            this.typeLookUpEdit.ShowHeader = false;
            this.typeLookUpEdit.ValueMember = "type";
            this.typeLookUpEdit.QueryPopUp += this.OnTypeQueryPopUp;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(374, 400);
            this.okButton.Margin = new Padding(0, 0, 4, 0);
            this.okButton.Name = nameof(okButton);
            this.okButton.Size = new Size(80, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "ОК";
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(458, 400);
            this.cancelButton.Margin = new Padding(0);
            this.cancelButton.Name = "simpleButton2";
            this.cancelButton.Size = new Size(80, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Отмена";
            // 
            // DeviceDataHandlerNamesPrmsForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(547, 432);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.gridControl);
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(420, 240);
            this.Name = nameof(DeviceDataHandlerNamesPrmsForm);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Параметры устройства";
            this.Load += this.OnFormLoad;
            ((System.ComponentModel.ISupportInitialize)(gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(parametersSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(nameButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(typeLookUpEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
