namespace ZennoDor.UI.Modules.StagesViewer
{
    partial class StagesViewerPanel
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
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
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(StagesViewerPanel));
            xtraTabControlStagesPanel = new DevExpress.XtraTab.XtraTabControl();
            imageCollection1 = new DevExpress.Utils.ImageCollection(components);
            barManagerControl = new DevExpress.XtraBars.BarManager(components);
            barStages = new DevExpress.XtraBars.Bar();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)xtraTabControlStagesPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imageCollection1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManagerControl).BeginInit();
            SuspendLayout();
            // 
            // xtraTabControlStagesPanel
            // 
            xtraTabControlStagesPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            xtraTabControlStagesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            xtraTabControlStagesPanel.Location = new System.Drawing.Point(0, 20);
            xtraTabControlStagesPanel.Name = "xtraTabControlStagesPanel";
            xtraTabControlStagesPanel.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            xtraTabControlStagesPanel.Size = new System.Drawing.Size(600, 144);
            xtraTabControlStagesPanel.TabIndex = 0;
            xtraTabControlStagesPanel.SelectedPageChanged += xtraTabControlStagesPanel_SelectedPageChanged;
            // 
            // imageCollection1
            // 
            imageCollection1.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageCollection1.ImageStream");
            // 
            // barManagerControl
            // 
            barManagerControl.AllowShowToolbarsPopup = false;
            barManagerControl.Bars.AddRange(new DevExpress.XtraBars.Bar[] { barStages });
            barManagerControl.DockControls.Add(barDockControlTop);
            barManagerControl.DockControls.Add(barDockControlBottom);
            barManagerControl.DockControls.Add(barDockControlLeft);
            barManagerControl.DockControls.Add(barDockControlRight);
            barManagerControl.Form = this;
            barManagerControl.MaxItemId = 1;
            // 
            // barStages
            // 
            barStages.BarName = "Справочник трипов";
            barStages.DockCol = 0;
            barStages.DockRow = 0;
            barStages.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            barStages.OptionsBar.AllowQuickCustomization = false;
            barStages.OptionsBar.DrawDragBorder = false;
            barStages.OptionsBar.MultiLine = true;
            barStages.OptionsBar.UseWholeRow = true;
            barStages.Text = "Справочник трипов";
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = barManagerControl;
            barDockControlTop.Size = new System.Drawing.Size(600, 20);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 164);
            barDockControlBottom.Manager = barManagerControl;
            barDockControlBottom.Size = new System.Drawing.Size(600, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 20);
            barDockControlLeft.Manager = barManagerControl;
            barDockControlLeft.Size = new System.Drawing.Size(0, 144);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(600, 20);
            barDockControlRight.Manager = barManagerControl;
            barDockControlRight.Size = new System.Drawing.Size(0, 144);
            // 
            // StagesViewerPanel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(xtraTabControlStagesPanel);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "StagesViewerPanel";
            Size = new System.Drawing.Size(600, 164);
            Text = "Справочник трипов";
            Load += StagesViewerPanel_Load;
            SetControlSettings += (s, e) => xtraTabControlStagesPanel_GetControlSettings(s, e);
            GetControlSettings += (s, e) => xtraTabControlStagesPanel_SetControlSettings(s, e);
            ((System.ComponentModel.ISupportInitialize)xtraTabControlStagesPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)imageCollection1).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManagerControl).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl xtraTabControlStagesPanel;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraBars.BarManager barManagerControl;
        private DevExpress.XtraBars.Bar barStages;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
    }
}
