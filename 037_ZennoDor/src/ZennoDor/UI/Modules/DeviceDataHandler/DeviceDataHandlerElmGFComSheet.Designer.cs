namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    partial class DeviceDataHandlerElmGFComSheet
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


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

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_GfComListLabel = new System.Windows.Forms.Label();
            this.gridControl_GFCom = new DevExpress.XtraGrid.GridControl();
            this.gridView_GFCom = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn_Index = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_GFCom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_GFCom)).BeginInit();
            this.SuspendLayout();
            // 
            // label_GfComListLabel
            // 
            this.label_GfComListLabel.AutoSize = true;
            this.label_GfComListLabel.Location = new System.Drawing.Point(12, 15);
            this.label_GfComListLabel.Name = "label_GfComListLabel";
            this.label_GfComListLabel.Size = new System.Drawing.Size(155, 15);
            this.label_GfComListLabel.TabIndex = 0;
            this.label_GfComListLabel.Text = "Спутники системы ГЛОНАСС/GPS";
            // 
            // gridControl_GFCom
            // 
            this.gridControl_GFCom.Location = new System.Drawing.Point(3, 31);
            this.gridControl_GFCom.MainView = this.gridView_GFCom;
            this.gridControl_GFCom.Name = "gridControl_GFCom";
            this.gridControl_GFCom.Size = new System.Drawing.Size(400, 200);
            this.gridControl_GFCom.TabIndex = 1;
            this.gridControl_GFCom.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_GFCom});
            // 
            // gridView_GFCom
            // 
            this.gridView_GFCom.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn_Index,
            this.gridColumn2});
            this.gridView_GFCom.GridControl = this.gridControl_GFCom;
            this.gridView_GFCom.Name = "gridView_GFCom";
            // 
            // gridColumn_Index
            // 
            this.gridColumn_Index.Caption = "Индекс спутника";
            this.gridColumn_Index.FieldName = "Index";
            this.gridColumn_Index.Name = "gridColumn_Index";
            this.gridColumn_Index.Visible = true;
            this.gridColumn_Index.VisibleIndex = 0;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Значение";
            this.gridColumn2.FieldName = "Value";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            // 
            // DeviceDataHandlerElmGFComSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gridControl_GFCom);
            this.Controls.Add(this.label_GfComListLabel);
            this.Name = "DeviceDataHandlerElmGFComSheet";
            this.Size = new System.Drawing.Size(414, 250);
            this.Text = "GFCom";
            this.SetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.SetControlSettings_SetMessage);
            this.GetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.SetControlSettings_GetMessage);
            this.Load += new System.EventHandler(this.DeviceDataHandlerElmGFComSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_GFCom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_GFCom)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label label_GfComListLabel;
        private DevExpress.XtraGrid.GridControl gridControl_GFCom;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_GFCom;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_Index;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
    }
}
