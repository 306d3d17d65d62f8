namespace ZennoDor
{
    partial class ConstructorEditCaptionForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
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
            this.checkUseIndividualCaption = new DevExpress.XtraEditors.CheckEdit();
            this.checkIndividualCaption = new DevExpress.XtraEditors.CheckEdit();
            this.textBoxGroupCaptionDefault = new DevExpress.XtraEditors.TextEdit();
            this.textBoxIndividualCaption = new DevExpress.XtraEditors.TextEdit();
            this.btnCancelHidden = new DevExpress.XtraEditors.SimpleButton();
            this.btnOkHidden = new DevExpress.XtraEditors.SimpleButton();
            this.button_viewChange = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlLanguages = new DevExpress.XtraGrid.GridControl();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colLC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCaption = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.textBoxGroupCaptionForSubs = new DevExpress.XtraEditors.TextEdit();
            this.checkUseCaptionForSubs = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseIndividualCaption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkIndividualCaption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxGroupCaptionDefault.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxIndividualCaption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlLanguages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxGroupCaptionForSubs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseCaptionForSubs.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // checkUseIndividualCaption
            // 
            this.checkUseIndividualCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkUseIndividualCaption.EditValue = true;
            this.checkUseIndividualCaption.Location = new System.Drawing.Point(9, 9);
            this.checkUseIndividualCaption.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.checkUseIndividualCaption.Name = "checkUseIndividualCaption";
            this.checkUseIndividualCaption.Properties.Caption = "Использовать заголовок по умолчанию";
            this.checkUseIndividualCaption.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkUseIndividualCaption.Properties.RadioGroupIndex = 0;
            this.checkUseIndividualCaption.Size = new System.Drawing.Size(454, 19);
            this.checkUseIndividualCaption.TabIndex = 0;
            this.checkUseIndividualCaption.CheckedChanged += new System.EventHandler(this.checkUseIndividualCaption_CheckedChanged);
            // 
            // checkIndividualCaption
            // 
            this.checkIndividualCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkIndividualCaption.Location = new System.Drawing.Point(9, 113);
            this.checkIndividualCaption.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.checkIndividualCaption.Name = "checkIndividualCaption";
            this.checkIndividualCaption.Properties.Caption = "Использовать индивидуальный заголовок";
            this.checkIndividualCaption.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkIndividualCaption.Properties.RadioGroupIndex = 0;
            this.checkIndividualCaption.Size = new System.Drawing.Size(454, 19);
            this.checkIndividualCaption.TabIndex = 4;
            this.checkIndividualCaption.TabStop = false;
            this.checkIndividualCaption.CheckedChanged += new System.EventHandler(this.checkIndividualCaption_CheckedChanged);
            // 
            // textBoxGroupCaptionDefault
            // 
            this.textBoxGroupCaptionDefault.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxGroupCaptionDefault.Location = new System.Drawing.Point(25, 32);
            this.textBoxGroupCaptionDefault.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.textBoxGroupCaptionDefault.Name = "textBoxGroupCaptionDefault";
            this.textBoxGroupCaptionDefault.Properties.ReadOnly = true;
            this.textBoxGroupCaptionDefault.Size = new System.Drawing.Size(438, 20);
            this.textBoxGroupCaptionDefault.TabIndex = 1;
            // 
            // textBoxIndividualCaption
            // 
            this.textBoxIndividualCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxIndividualCaption.Enabled = false;
            this.textBoxIndividualCaption.Location = new System.Drawing.Point(25, 136);
            this.textBoxIndividualCaption.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.textBoxIndividualCaption.Name = "textBoxIndividualCaption";
            this.textBoxIndividualCaption.Size = new System.Drawing.Size(438, 20);
            this.textBoxIndividualCaption.TabIndex = 5;
            // 
            // btnCancelHidden
            // 
            this.btnCancelHidden.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelHidden.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelHidden.Location = new System.Drawing.Point(383, 326);
            this.btnCancelHidden.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancelHidden.Name = "btnCancelHidden";
            this.btnCancelHidden.Size = new System.Drawing.Size(80, 23);
            this.btnCancelHidden.TabIndex = 9;
            this.btnCancelHidden.Text = "simpleButton2";
            // 
            // btnOkHidden
            // 
            this.btnOkHidden.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOkHidden.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOkHidden.Location = new System.Drawing.Point(299, 326);
            this.btnOkHidden.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.btnOkHidden.Name = "btnOkHidden";
            this.btnOkHidden.Size = new System.Drawing.Size(80, 23);
            this.btnOkHidden.TabIndex = 8;
            this.btnOkHidden.Text = "simpleButton1";
            // 
            // button_viewChange
            // 
            this.button_viewChange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_viewChange.Location = new System.Drawing.Point(383, 165);
            this.button_viewChange.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.button_viewChange.Name = "button_viewChange";
            this.button_viewChange.Size = new System.Drawing.Size(80, 23);
            this.button_viewChange.TabIndex = 6;
            this.button_viewChange.Click += new System.EventHandler(this.button_viewChange_Click);
            // 
            // gridControlLanguages
            // 
            this.gridControlLanguages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControlLanguages.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControlLanguages.DataSource = this.bindingSource1;
            this.gridControlLanguages.Enabled = false;
            this.gridControlLanguages.Location = new System.Drawing.Point(25, 197);
            this.gridControlLanguages.MainView = this.gridView1;
            this.gridControlLanguages.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.gridControlLanguages.Name = "gridControlLanguages";
            this.gridControlLanguages.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit1});
            this.gridControlLanguages.Size = new System.Drawing.Size(438, 120);
            this.gridControlLanguages.TabIndex = 7;
            this.gridControlLanguages.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colLC,
            this.colCaption});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView1.GridControl = this.gridControlLanguages;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridView1.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView1.OptionsFilter.AllowFilterEditor = false;
            this.gridView1.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.gridView1.OptionsFilter.AllowMRUFilterList = false;
            this.gridView1.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
            this.gridView1.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsView.ShowViewCaption = true;
            this.gridView1.ViewCaption = "Таблица переводов:";
            this.gridView1.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.gridView1_RowAllowing);
            this.gridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this._keyDownEvent);
            this.gridView1.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridViewLanguages_ValidatingEditor);
            this.gridView1.RowCountChanged += new System.EventHandler(this.gridView1_RowCountChanged);
            // 
            // colLC
            // 
            this.colLC.AppearanceHeader.Options.UseTextOptions = true;
            this.colLC.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colLC.Caption = "Язык";
            this.colLC.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.colLC.FieldName = "LanguageCode";
            this.colLC.Name = "colLC";
            this.colLC.OptionsColumn.AllowSize = false;
            this.colLC.OptionsColumn.FixedWidth = true;
            this.colLC.Visible = true;
            this.colLC.VisibleIndex = 0;
            // 
            // colCaption
            // 
            this.colCaption.AppearanceHeader.Options.UseTextOptions = true;
            this.colCaption.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCaption.Caption = "Заголовок";
            this.colCaption.FieldName = "Name";
            this.colCaption.Name = "colCaption";
            this.colCaption.Visible = true;
            this.colCaption.VisibleIndex = 1;
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.repositoryItemLookUpEdit1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Язык")});
            this.repositoryItemLookUpEdit1.DisplayMember = "Name";
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.NullText = "";
            this.repositoryItemLookUpEdit1.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.repositoryItemLookUpEdit1.ShowFooter = false;
            this.repositoryItemLookUpEdit1.ShowHeader = false;
            this.repositoryItemLookUpEdit1.ValueMember = "LanguageCode";
            this.repositoryItemLookUpEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemLookUpEdit1_ButtonClick);
            // 
            // textBoxGroupCaptionForSubs
            // 
            this.textBoxGroupCaptionForSubs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxGroupCaptionForSubs.Enabled = false;
            this.textBoxGroupCaptionForSubs.Location = new System.Drawing.Point(25, 84);
            this.textBoxGroupCaptionForSubs.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.textBoxGroupCaptionForSubs.Name = "textBoxGroupCaptionForSubs";
            this.textBoxGroupCaptionForSubs.Properties.ReadOnly = true;
            this.textBoxGroupCaptionForSubs.Size = new System.Drawing.Size(438, 20);
            this.textBoxGroupCaptionForSubs.TabIndex = 3;
            // 
            // checkUseCaptionForSubs
            // 
            this.checkUseCaptionForSubs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkUseCaptionForSubs.Location = new System.Drawing.Point(9, 61);
            this.checkUseCaptionForSubs.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.checkUseCaptionForSubs.Name = "checkUseCaptionForSubs";
            this.checkUseCaptionForSubs.Properties.Caption = "";
            this.checkUseCaptionForSubs.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkUseCaptionForSubs.Properties.RadioGroupIndex = 0;
            this.checkUseCaptionForSubs.Size = new System.Drawing.Size(454, 19);
            this.checkUseCaptionForSubs.TabIndex = 2;
            this.checkUseCaptionForSubs.TabStop = false;
            this.checkUseCaptionForSubs.CheckedChanged += new System.EventHandler(this.checkUseCaptionForSubs_CheckedChanged);
            // 
            // ConstructorEditCaptionForm
            // 
            this.AcceptButton = this.btnOkHidden;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelHidden;
            this.ClientSize = new System.Drawing.Size(472, 358);
            this.Controls.Add(this.btnCancelHidden);
            this.Controls.Add(this.btnOkHidden);
            this.Controls.Add(this.gridControlLanguages);
            this.Controls.Add(this.button_viewChange);
            this.Controls.Add(this.textBoxIndividualCaption);
            this.Controls.Add(this.checkIndividualCaption);
            this.Controls.Add(this.textBoxGroupCaptionForSubs);
            this.Controls.Add(this.checkUseCaptionForSubs);
            this.Controls.Add(this.textBoxGroupCaptionDefault);
            this.Controls.Add(this.checkUseIndividualCaption);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1000, 1000);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(480, 340);
            this.Name = "ConstructorEditCaptionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Редактирование заголовка";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConstructorEditCaptionForm_FormClosed);
            this.Load += new System.EventHandler(this.ConstructorEditCaptionForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.checkUseIndividualCaption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkIndividualCaption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxGroupCaptionDefault.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxIndividualCaption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlLanguages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxGroupCaptionForSubs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseCaptionForSubs.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit checkUseIndividualCaption;
        private DevExpress.XtraEditors.CheckEdit checkIndividualCaption;
        private DevExpress.XtraEditors.TextEdit textBoxGroupCaptionDefault;
        private DevExpress.XtraEditors.TextEdit textBoxIndividualCaption;
        private DevExpress.XtraEditors.SimpleButton btnCancelHidden;
        private DevExpress.XtraEditors.SimpleButton btnOkHidden;
        private DevExpress.XtraEditors.SimpleButton button_viewChange;
        private DevExpress.XtraGrid.GridControl gridControlLanguages;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colLC;
        private DevExpress.XtraGrid.Columns.GridColumn colCaption;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private System.Windows.Forms.BindingSource bindingSource1;
        private DevExpress.XtraEditors.TextEdit textBoxGroupCaptionForSubs;
        private DevExpress.XtraEditors.CheckEdit checkUseCaptionForSubs;
    }
}
