namespace ZennoDor.UI.Modules.TechControl
{
    partial class TechControlObjectsTemplatesMocComOptSheet
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_GridControl = new DevExpress.XtraGrid.GridControl();
            this.m_GridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_NumberColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_NumberEditor = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.m_NameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_GridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_GridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumberEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // m_GridControl
            // 
            this.m_GridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_GridControl.Location = new System.Drawing.Point(0, 0);
            this.m_GridControl.MainView = this.m_GridView;
            this.m_GridControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_GridControl.Name = "m_GridControl";
            this.m_GridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_NumberEditor});
            this.m_GridControl.Size = new System.Drawing.Size(400, 257);
            this.m_GridControl.TabIndex = 3;
            this.m_GridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_GridView});
            // 
            // m_GridView
            // 
            this.m_GridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.m_GridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_GridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_NumberColumn,
            this.m_NameColumn});
            this.m_GridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.m_GridView.GridControl = this.m_GridControl;
            this.m_GridView.Name = "m_GridView";
            this.m_GridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.m_GridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.m_GridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.m_GridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.m_GridView.OptionsCustomization.AllowColumnMoving = false;
            this.m_GridView.OptionsCustomization.AllowFilter = false;
            this.m_GridView.OptionsCustomization.AllowGroup = false;
            this.m_GridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.m_GridView.OptionsMenu.EnableColumnMenu = false;
            this.m_GridView.OptionsMenu.EnableFooterMenu = false;
            this.m_GridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.m_GridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.m_GridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.m_GridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.m_GridView.OptionsNavigation.UseTabKey = false;
            this.m_GridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_GridView.OptionsSelection.MultiSelect = true;
            this.m_GridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top;
            this.m_GridView.OptionsView.RowAutoHeight = true;
            this.m_GridView.OptionsView.ShowGroupPanel = false;
            this.m_GridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.m_GridView.OptionsView.ShowIndicator = false;
            this.m_GridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // m_NumberColumn
            // 
            this.m_NumberColumn.Caption = Properties.Resources.SObjects;
            this.m_NumberColumn.ColumnEdit = this.m_NumberEditor;
            this.m_NumberColumn.FieldName = Properties.Resources.SObjects;
            this.m_NumberColumn.Name = "m_NumberColumn";
            this.m_NumberColumn.Visible = true;
            this.m_NumberColumn.VisibleIndex = 0;
            // 
            // m_NumberEditor
            // 
            this.m_NumberEditor.AutoHeight = false;
            this.m_NumberEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right)});
            this.m_NumberEditor.Name = "m_NumberEditor";
            this.m_NumberEditor.CustomDrawButton += new DevExpress.XtraEditors.Controls.CustomDrawButtonEventHandler(this.m_NumberEditor_CustomDrawButton);
            this.m_NumberEditor.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.m_NumberEditor_ButtonPressed);
            // 
            // m_NameColumn
            // 
            this.m_NameColumn.Caption = Properties.Resources.SName;
            this.m_NameColumn.FieldName = Properties.Resources.SName;
            this.m_NameColumn.Name = "m_NameColumn";
            this.m_NameColumn.Visible = true;
            this.m_NameColumn.VisibleIndex = 1;
            // 
            // TechControlObjectsTemplatesMocComOptSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.m_GridControl);
            this.Name = "TechControlObjectsTemplatesMocComOptSheet";
            this.Size = new System.Drawing.Size(400, 257);
            this.Text = Properties.Resources.PageTitleTechObjTemplates;
            this.SetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.Module_SaveToModuleSettings);
            this.GetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.Module_LoadFromModuleSettings);
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_GridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_GridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumberEditor)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraGrid.GridControl m_GridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView m_GridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit m_NumberEditor;
        private DevExpress.XtraGrid.Columns.GridColumn m_NumberColumn;
        private DevExpress.XtraGrid.Columns.GridColumn m_NameColumn;
    }
}
