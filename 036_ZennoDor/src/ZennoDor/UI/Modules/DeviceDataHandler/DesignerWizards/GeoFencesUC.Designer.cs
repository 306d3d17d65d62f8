using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    partial class GeoFencesUC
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
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            absOverlaysCheckEdit = new CheckEdit();
            byListCheckEdit = new CheckEdit();
            byPropertyCheckEdit = new CheckEdit();
            propertyComboBox = new ComboBoxEdit();
            itemsTreeList = new TreeListLookUpEdit();
            itemsTreeListGridView = new TreeList();
            detectRoutesCheckEdit = new CheckEdit();
            ((System.ComponentModel.ISupportInitialize)panelLeft).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelBaseParam).BeginInit();
            panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelMain).BeginInit();
            panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ContainerEditParam.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)absOverlaysCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)byListCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)byPropertyCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)propertyComboBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)itemsTreeList.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)itemsTreeListGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)detectRoutesCheckEdit.Properties).BeginInit();
            SuspendLayout();
            // 
            // panelLeft
            // 
            panelLeft.Size = new System.Drawing.Size(31, 271);
            panelLeft.Visible = false;
            // 
            // panelBaseParam
            // 
            panelBaseParam.Location = new System.Drawing.Point(31, 0);
            panelBaseParam.Size = new System.Drawing.Size(97, 271);
            panelBaseParam.Visible = false;
            // 
            // panelMain
            // 
            panelMain.Controls.Add(detectRoutesCheckEdit);
            panelMain.Controls.Add(propertyComboBox);
            panelMain.Controls.Add(absOverlaysCheckEdit);
            panelMain.Controls.Add(byPropertyCheckEdit);
            panelMain.Controls.Add(byListCheckEdit);
            panelMain.Controls.Add(itemsTreeList);
            panelMain.Location = new System.Drawing.Point(128, 0);
            panelMain.Size = new System.Drawing.Size(289, 271);
            // 
            // ContainerEditParam
            // 
            ContainerEditParam.Properties.PopupControl = null;
            ContainerEditParam.Size = new System.Drawing.Size(85, 20);
            // 
            // absOverlaysCheckEdit
            // 
            absOverlaysCheckEdit.Location = new System.Drawing.Point(12, 123);
            absOverlaysCheckEdit.Margin = new System.Windows.Forms.Padding(0);
            absOverlaysCheckEdit.Name = "absOverlaysCheckEdit";
            absOverlaysCheckEdit.Properties.Caption = "";
            absOverlaysCheckEdit.Size = new System.Drawing.Size(142, 20);
            absOverlaysCheckEdit.TabIndex = 4;
            absOverlaysCheckEdit.ToolTip = "";
            // 
            // byListCheckEdit
            // 
            byListCheckEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            byListCheckEdit.EditValue = true;
            byListCheckEdit.Location = new System.Drawing.Point(12, 12);
            byListCheckEdit.Name = "byListCheckEdit";
            byListCheckEdit.Properties.Caption = "";
            byListCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            byListCheckEdit.Properties.RadioGroupIndex = 0;
            byListCheckEdit.Size = new System.Drawing.Size(251, 20);
            byListCheckEdit.TabIndex = 0;
            byListCheckEdit.CheckedChanged += OptionButton_CheckedChanged;
            // 
            // byPropertyCheckEdit
            // 
            byPropertyCheckEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            byPropertyCheckEdit.Location = new System.Drawing.Point(12, 61);
            byPropertyCheckEdit.Name = "byPropertyCheckEdit";
            byPropertyCheckEdit.Properties.Caption = "";
            byPropertyCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            byPropertyCheckEdit.Properties.RadioGroupIndex = 0;
            byPropertyCheckEdit.Size = new System.Drawing.Size(208, 20);
            byPropertyCheckEdit.TabIndex = 2;
            byPropertyCheckEdit.TabStop = false;
            // 
            // propertyComboBox
            // 
            propertyComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            propertyComboBox.Enabled = false;
            propertyComboBox.Location = new System.Drawing.Point(26, 82);
            propertyComboBox.Name = "propertyComboBox";
            propertyComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, false, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            propertyComboBox.Size = new System.Drawing.Size(256, 20);
            propertyComboBox.TabIndex = 3;
            propertyComboBox.ButtonPressed += propertyComboBox_ButtonPressed;
            propertyComboBox.EditValueChanged += Obj_EditValueChanged;
            propertyComboBox.EditValueChanging += PropertyComboBox_EditValueChanging;
            propertyComboBox.KeyPress += PropertyComboBox_KeyPress;
            // 
            // itemsTreeList
            // 
            itemsTreeList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            itemsTreeList.Location = new System.Drawing.Point(26, 34);
            itemsTreeList.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            itemsTreeList.Name = "itemsTreeList";
            itemsTreeList.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            itemsTreeList.Properties.NullText = "";
            itemsTreeList.Properties.TreeList = itemsTreeListGridView;
            itemsTreeList.Size = new System.Drawing.Size(256, 20);
            itemsTreeList.TabIndex = 1;
            // 
            // itemsTreeListGridView
            // 
            itemsTreeListGridView.Location = new System.Drawing.Point(0, 0);
            itemsTreeListGridView.Name = "itemsTreeListGridView";
            itemsTreeListGridView.OptionsBehavior.AllowIndeterminateCheckState = true;
            itemsTreeListGridView.OptionsBehavior.AllowRecursiveNodeChecking = true;
            itemsTreeListGridView.OptionsView.ShowIndentAsRowStyle = true;
            itemsTreeListGridView.Size = new System.Drawing.Size(400, 200);
            itemsTreeListGridView.TabIndex = 0;
            // 
            // detectRoutesCheckEdit
            // 
            detectRoutesCheckEdit.Location = new System.Drawing.Point(12, 146);
            detectRoutesCheckEdit.Margin = new System.Windows.Forms.Padding(0);
            detectRoutesCheckEdit.Name = "detectRoutesCheckEdit";
            detectRoutesCheckEdit.Properties.Caption = "";
            detectRoutesCheckEdit.Size = new System.Drawing.Size(142, 20);
            detectRoutesCheckEdit.TabIndex = 6;
            // 
            // GeoFencesUC
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Name = "GeoFencesUC";
            Size = new System.Drawing.Size(471, 292);
            Load += InitPropertiesList;
            ((System.ComponentModel.ISupportInitialize)panelLeft).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelBaseParam).EndInit();
            panelBaseParam.ResumeLayout(false);
            panelBaseParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)panelMain).EndInit();
            panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ContainerEditParam.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)absOverlaysCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)byListCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)byPropertyCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)propertyComboBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)itemsTreeList.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)itemsTreeListGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)detectRoutesCheckEdit.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit byListCheckEdit;
        private DevExpress.XtraEditors.CheckEdit byPropertyCheckEdit;
        private ComboBoxEdit propertyComboBox;
        private DevExpress.XtraTreeList.TreeList itemsTreeListGridView;
        private TreeListLookUpEdit itemsTreeList;
        private CheckEdit absOverlaysCheckEdit;
        private CheckEdit detectRoutesCheckEdit;
    }
}
