using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZennoDor.UI.StartForm
{
    partial class LoadSchemesStartElement
    {
        private IContainer components = null;
        private CustomXtraScrollableControl _layerSchemesPanel;
        private DevExpress.XtraEditors.LabelControl _noSchemesLabel;
        private DevExpress.XtraLayout.LayoutControl _dataLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup _layerSchemesGroup;
        private DevExpress.XtraLayout.LayoutControlItem _layerSchemesItem;
        private DevExpress.XtraLayout.LayoutControlItem _noSchemesLabelItem;
        private DevExpress.XtraLayout.LayoutControl _layerSchemesLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup _layerSchemesRootGroup;
        private DevExpress.XtraLayout.LayoutControlGroup _layerSchemesEmptyLayoutGroup;
        
        private void InitializeComponent()
        {
            this._layerSchemesPanel = new CustomXtraScrollableControl();
            this._dataLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this._layerSchemesEmptyLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this._noSchemesLabel = new DevExpress.XtraEditors.LabelControl();
            this._layerSchemesLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this._layerSchemesRootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this._layerSchemesGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this._layerSchemesItem = new DevExpress.XtraLayout.LayoutControlItem();
            this._noSchemesLabelItem = new DevExpress.XtraLayout.LayoutControlItem();
            this._layerSchemesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dataLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layerSchemesEmptyLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layerSchemesLayoutControl)).BeginInit();
            this._layerSchemesLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._layerSchemesRootGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layerSchemesGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layerSchemesItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._noSchemesLabelItem)).BeginInit();
            this.SuspendLayout();
            // 
            // _layerSchemesPanel
            // 
            this._layerSchemesPanel.Controls.Add(this._dataLayoutControl);
            this._layerSchemesPanel.Location = new System.Drawing.Point(5, 26);
            this._layerSchemesPanel.Name = "_layerSchemesPanel";
            this._layerSchemesPanel.Size = new System.Drawing.Size(563, 322);
            this._layerSchemesPanel.TabIndex = 1;
            // 
            // _dataLayoutControl
            // 
            this._dataLayoutControl.AutoScroll = false;
            this._dataLayoutControl.AutoSize = true;
            this._dataLayoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._dataLayoutControl.Dock = System.Windows.Forms.DockStyle.Top;
            this._dataLayoutControl.Location = new System.Drawing.Point(0, 0);
            this._dataLayoutControl.Name = "_dataLayoutControl";
            this._dataLayoutControl.Root = this._layerSchemesEmptyLayoutGroup;
            this._dataLayoutControl.Size = new System.Drawing.Size(563, 3);
            this._dataLayoutControl.TabIndex = 0;
            // 
            // _layerSchemesEmptyLayoutGroup
            // 
            this._layerSchemesEmptyLayoutGroup.CustomizationFormText = "Root";
            this._layerSchemesEmptyLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this._layerSchemesEmptyLayoutGroup.GroupBordersVisible = false;
            this._layerSchemesEmptyLayoutGroup.Name = "LayerSchemesEmptyLayoutGroup";
            this._layerSchemesEmptyLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this._layerSchemesEmptyLayoutGroup.Size = new System.Drawing.Size(563, 3);
            this._layerSchemesEmptyLayoutGroup.Text = "Root";
            this._layerSchemesEmptyLayoutGroup.TextVisible = false;
            // 
            // _noSchemesLabel
            // 
            this._noSchemesLabel.Location = new System.Drawing.Point(235, 352);
            this._noSchemesLabel.Name = "_noSchemesLabel";
            this._noSchemesLabel.Size = new System.Drawing.Size(102, 13);
            this._noSchemesLabel.StyleController = this._layerSchemesLayoutControl;
            this._noSchemesLabel.TabIndex = 2;
            this._noSchemesLabel.Text = "Нет доступных схем";
            // 
            // _layerSchemesLayoutControl
            // 
            this._layerSchemesLayoutControl.AllowCustomization = false;
            this._layerSchemesLayoutControl.Controls.Add(this._layerSchemesPanel);
            this._layerSchemesLayoutControl.Controls.Add(this._noSchemesLabel);
            this._layerSchemesLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._layerSchemesLayoutControl.Location = new System.Drawing.Point(0, 0);
            this._layerSchemesLayoutControl.Name = "_layerSchemesLayoutControl";
            this._layerSchemesLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(849, 454, 650, 400);
            this._layerSchemesLayoutControl.Root = this._layerSchemesRootGroup;
            this._layerSchemesLayoutControl.Size = new System.Drawing.Size(573, 370);
            this._layerSchemesLayoutControl.TabIndex = 3;
            this._layerSchemesLayoutControl.Text = "layoutControl1";
            // 
            // _layerSchemesRootGroup
            // 
            this._layerSchemesRootGroup.CustomizationFormText = "_layerSchemesRootGroup";
            this._layerSchemesRootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this._layerSchemesRootGroup.GroupBordersVisible = false;
            this._layerSchemesRootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this._layerSchemesGroup});
            this._layerSchemesRootGroup.Name = "_layerSchemesRootGroup";
            this._layerSchemesRootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this._layerSchemesRootGroup.Size = new System.Drawing.Size(573, 370);
            this._layerSchemesRootGroup.Text = "_layerSchemesRootGroup";
            this._layerSchemesRootGroup.TextVisible = false;
            // 
            // _layerSchemesGroup
            // 
            this._layerSchemesGroup.CustomizationFormText = "_layerSchemesGroup";
            this._layerSchemesGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this._layerSchemesItem,
            this._noSchemesLabelItem});
            this._layerSchemesGroup.Location = new System.Drawing.Point(0, 0);
            this._layerSchemesGroup.Name = "_layerSchemesGroup";
            this._layerSchemesGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this._layerSchemesGroup.Size = new System.Drawing.Size(573, 370);
            this._layerSchemesGroup.Text = "Доступные схемы пользователя demo-user";
            // 
            // _layerSchemesItem
            // 
            this._layerSchemesItem.Control = this._layerSchemesPanel;
            this._layerSchemesItem.CustomizationFormText = "PropertiesItem";
            this._layerSchemesItem.Location = new System.Drawing.Point(0, 0);
            this._layerSchemesItem.Name = "_layerSchemesItem";
            this._layerSchemesItem.Size = new System.Drawing.Size(567, 326);
            this._layerSchemesItem.Text = "PropertiesItem";
            this._layerSchemesItem.TextSize = new System.Drawing.Size(0, 0);
            this._layerSchemesItem.TextVisible = false;
            // 
            // _noSchemesLabelItem
            // 
            this._noSchemesLabelItem.Control = this._noSchemesLabel;
            this._noSchemesLabelItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this._noSchemesLabelItem.CustomizationFormText = "_noSchemesLabelItem";
            this._noSchemesLabelItem.FillControlToClientArea = false;
            this._noSchemesLabelItem.Location = new System.Drawing.Point(0, 326);
            this._noSchemesLabelItem.Name = "_noSchemesLabelItem";
            this._noSchemesLabelItem.Size = new System.Drawing.Size(567, 17);
            this._noSchemesLabelItem.Text = "_noSchemesLabelItem";
            this._noSchemesLabelItem.TextSize = new System.Drawing.Size(0, 0);
            this._noSchemesLabelItem.TextVisible = false;
            this._noSchemesLabelItem.TrimClientAreaToControl = false;
            // 
            // LoadSchemesStartElement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._layerSchemesLayoutControl);
            this.Name = "LoadSchemesStartElement";
            this.Size = new System.Drawing.Size(573, 370);
            this.Load += new System.EventHandler( this.LoadSchemesStartElementLoad);
            this._layerSchemesPanel.ResumeLayout(false);
            this._layerSchemesPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dataLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layerSchemesEmptyLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layerSchemesLayoutControl)).EndInit();
            this._layerSchemesLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._layerSchemesRootGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layerSchemesGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layerSchemesItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._noSchemesLabelItem)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
