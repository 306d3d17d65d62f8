using DevExpress.Utils.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public partial class DateTimeIntervalSelector
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.DateTimeFromEdit = new CustomDateEdit();
            this.DateTimeToEdit = new CustomTimeEdit();
            this.DateTimeToDateEdit = new CustomDateEdit();
            this.DateTimeFromTimeEdit = new CustomTimeEdit();
            this.PresetsLookUpEdit = new LookUpEdit();
            this.Root = new LayoutControlGroup();
            this.PresetItem = new LayoutControlItem();
            this.LayoutGroup = new LayoutControlGroup();
            this.DateTimeFromLabel = new LayoutControlItem();
            this.DelimiterLabel = new LayoutControlItem();
            this.DateTimeFromItem = new LayoutControlItem();
            this.DateTimeToItem = new LayoutControlItem();
            this.DelimiterItem = new SplitterItem();
            this.Layout = new LayoutControl();
            ((System.ComponentModel.ISupportInitialize)(this.Layout)).BeginInit();
            this.Layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DateTimeToEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateTimeFromTimeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateTimeToDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateTimeToDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateTimeFromEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateTimeFromEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PresetsLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PresetItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateTimeFromItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateTimeFromLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelimiterLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateTimeToItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelimiterItem)).BeginInit();
            this.SuspendLayout();
            // 
            // DateTimeFromEdit
            // 
            this.DateTimeFromEdit.EditValue = new System.DateTime(2000, 1, 1, 13, 0, 0, 0);
            this.DateTimeFromEdit.Location = new System.Drawing.Point(45, 50);
            this.DateTimeFromEdit.Name = "DateTimeFromEdit";
            this.DateTimeFromEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DateTimeFromEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DateTimeFromEdit.Size = new System.Drawing.Size(112, 20);
            this.DateTimeFromEdit.StyleController = this.Layout;
            this.DateTimeFromEdit.TabIndex = 2;
            this.DateTimeFromEdit.EditValueChanged += new System.EventHandler(this.TimeFromChanged);
            // 
            // DateTimeToEdit
            // 
            this.DateTimeToEdit.EditValue = new System.DateTime(2017, 6, 21, 0, 0, 0, 0);
            this.DateTimeToEdit.Location = new System.Drawing.Point(171, 74);
            this.DateTimeToEdit.Name = "DateTimeToEdit";
            this.DateTimeToEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DateTimeToEdit.Size = new System.Drawing.Size(95, 20);
            this.DateTimeToEdit.StyleController = this.Layout;
            this.DateTimeToEdit.TabIndex = 8;
            this.DateTimeToEdit.EditValueChanged += new System.EventHandler(this.TimeToChanged);
            // 
            // DateTimeToDateEdit
            // 
            this.DateTimeToDateEdit.EditValue = new System.DateTime(2010, 12, 31, 13, 0, 0, 0);
            this.DateTimeToDateEdit.Location = new System.Drawing.Point(45, 74);
            this.DateTimeToDateEdit.Name = "DateTimeToDateEdit";
            this.DateTimeToDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DateTimeToDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DateTimeToDateEdit.Size = new System.Drawing.Size(112, 20);
            this.DateTimeToDateEdit.StyleController = this.Layout;
            this.DateTimeToDateEdit.TabIndex = 2;
            this.DateTimeToDateEdit.EditValueChanged += new System.EventHandler(this.TimeToChanged);
            // 
            // DateTimeFromTimeEdit
            // 
            this.DateTimeFromTimeEdit.EditValue = new System.DateTime(2017, 6, 21, 0, 0, 0, 0);
            this.DateTimeFromTimeEdit.Location = new System.Drawing.Point(171, 50);
            this.DateTimeFromTimeEdit.Name = "DateTimeFromTimeEdit";
            this.DateTimeFromTimeEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DateTimeFromTimeEdit.Size = new System.Drawing.Size(95, 20);
            this.DateTimeFromTimeEdit.StyleController = this.Layout;
            this.DateTimeFromTimeEdit.TabIndex = 7;
            this.DateTimeFromTimeEdit.EditValueChanged += new System.EventHandler(this.TimeFromChanged);
            // 
            // PresetsLookUpEdit
            // 
            this.PresetsLookUpEdit.Location = new System.Drawing.Point(47, 2);
            this.PresetsLookUpEdit.Name = "PresetsLookUpEdit";
            this.PresetsLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.PresetsLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PresetsLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Text")});
            this.PresetsLookUpEdit.Properties.DisplayMember = "Value";
            this.PresetsLookUpEdit.Properties.ShowFooter = false;
            this.PresetsLookUpEdit.Properties.ShowHeader = false;
            this.PresetsLookUpEdit.Properties.ShowLines = false;
            this.PresetsLookUpEdit.Properties.ValueMember = "Key";
            this.PresetsLookUpEdit.Size = new System.Drawing.Size(224, 20);
            this.PresetsLookUpEdit.StyleController = this.Layout;
            this.PresetsLookUpEdit.TabIndex = 6;
            this.PresetsLookUpEdit.EditValueChanged += new System.EventHandler(this.PresetsLookUp_EditValueChanged);
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.PresetItem,
            this.LayoutGroup});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
            this.Root.Size = new System.Drawing.Size(271, 99);
            this.Root.TextVisible = false;
            // 
            // PresetItem
            // 
            this.PresetItem.Control = this.PresetsLookUpEdit;
            this.PresetItem.Location = new System.Drawing.Point(0, 0);
            this.PresetItem.Name = "PresetItem";
            this.PresetItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 2);
            this.PresetItem.Size = new System.Drawing.Size(271, 24);
            this.PresetItem.Text = "Preset";
            this.PresetItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.PresetItem.TextSize = new System.Drawing.Size(42, 13);
            this.PresetItem.TextToControlDistance = 5;
            // 
            // LayoutGroup
            // 
            this.LayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.DateTimeFromItem,
            this.DateTimeFromLabel,
            this.DelimiterLabel,
            this.DateTimeToItem,
            this.DelimiterItem});
            this.LayoutGroup.Location = new System.Drawing.Point(0, 24);
            this.LayoutGroup.Name = "Group1";
            this.LayoutGroup.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.LayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.LayoutGroup.Size = new System.Drawing.Size(271, 75);
            this.LayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.LayoutGroup.Text = "Interval";
            // 
            // DateTimeFromLabel
            // 
            this.DateTimeFromLabel.Control = this.DateTimeFromEdit;
            this.DateTimeFromLabel.Location = new System.Drawing.Point(0, 0);
            this.DateTimeFromLabel.Name = "DateTimeFromLabel";
            this.DateTimeFromLabel.Size = new System.Drawing.Size(156, 24);
            this.DateTimeFromLabel.Text = "From";
            this.DateTimeFromLabel.TextSize = new System.Drawing.Size(28, 13);
            // 
            // DelimiterLabel
            // 
            this.DelimiterLabel.Control = this.DateTimeFromTimeEdit;
            this.DelimiterLabel.Location = new System.Drawing.Point(166, 0);
            this.DelimiterLabel.Name = "DelimiterLabel";
            this.DelimiterLabel.Size = new System.Drawing.Size(99, 24);
            this.DelimiterLabel.Text = "Text";
            this.DelimiterLabel.TextSize = new System.Drawing.Size(0, 0);
            this.DelimiterLabel.TextVisible = false;
            // 
            // DateTimeFromItem
            // 
            this.DateTimeFromItem.Control = this.DateTimeToDateEdit;
            this.DateTimeFromItem.Location = new System.Drawing.Point(0, 24);
            this.DateTimeFromItem.Name = "DateTimeFromItem";
            this.DateTimeFromItem.Size = new System.Drawing.Size(156, 24);
            this.DateTimeFromItem.Text = "To";
            this.DateTimeFromItem.TextSize = new System.Drawing.Size(28, 13);
            // 
            // DateTimeToItem
            // 
            this.DateTimeToItem.Control = this.DateTimeToEdit;
            this.DateTimeToItem.Location = new System.Drawing.Point(166, 24);
            this.DateTimeToItem.Name = "DateTimeToItem";
            this.DateTimeToItem.Size = new System.Drawing.Size(99, 24);
            this.DateTimeToItem.Text = "Text";
            this.DateTimeToItem.TextSize = new System.Drawing.Size(0, 0);
            this.DateTimeToItem.TextVisible = false;
            // 
            // DelimiterItem
            // 
            this.DelimiterItem.AllowHotTrack = true;
            this.DelimiterItem.Location = new System.Drawing.Point(156, 0);
            this.DelimiterItem.Name = "DelimiterItem";
            this.DelimiterItem.Size = new System.Drawing.Size(10, 48);
            // 
            // Layout
            // 
            this.Layout.AllowCustomization = false;
            this.Layout.AutoSize = true;
            this.Layout.Controls.Add(this.DateTimeToEdit);
            this.Layout.Controls.Add(this.DateTimeFromTimeEdit);
            this.Layout.Controls.Add(this.DateTimeToDateEdit);
            this.Layout.Controls.Add(this.DateTimeFromEdit);
            this.Layout.Controls.Add(this.PresetsLookUpEdit);
            this.Layout.Dock = DockStyle.Top;
            this.Layout.Location = new System.Drawing.Point(0, 0);
            this.Layout.Margin = new System.Windows.Forms.Padding(0);
            this.Layout.Name = "layoutControl1";
            this.Layout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(835, 311, 250, 350);
            this.Layout.Root = this.Root;
            this.Layout.Size = new System.Drawing.Size(271, 99);
            this.Layout.TabIndex = 9;
            this.Layout.Text = "Text";
            // 
            // DateTimeIntervalSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.Layout);
            this.Name = "DateTimeIntervalSelector";
            this.Size = new Size(271, 182);
            this.Load += new System.EventHandler(this.DateTimeIntervalSelector_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Layout)).EndInit();
            this.Layout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DateTimeToEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateTimeFromTimeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateTimeToDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateTimeToDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateTimeFromEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateTimeFromEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PresetsLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PresetItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateTimeFromItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateTimeFromLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelimiterLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateTimeToItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelimiterItem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Controls
        private CustomTimeEdit DateTimeFromTimeEdit;
        private CustomDateEdit DateTimeFromEdit;
        private CustomTimeEdit DateTimeToEdit;
        private CustomDateEdit DateTimeToDateEdit;
        private LookUpEdit PresetsLookUpEdit;
        private LayoutControlGroup Root;
        private LayoutControl Layout;
        private LayoutControlGroup LayoutGroup;
        private LayoutControlItem PresetItem;
        private LayoutControlItem DateTimeFromLabel;
        private LayoutControlItem DateTimeFromItem;
        private LayoutControlItem DateTimeToItem;
        private SplitterItem DelimiterItem;
        private LayoutControlItem DelimiterLabel;
        #endregion

        protected class CustomDateEdit : DateEdit, IXtraResizableControl
        {
            public CustomDateEdit()
            {
            }

            Size IXtraResizableControl.MinSize => this.CalcBestSize();
        }

        protected class CustomTimeEdit : TimeEdit, IXtraResizableControl
        {
            public CustomTimeEdit()
            {
            }

            Size IXtraResizableControl.MinSize => this.CalcBestSize();
        }
    }
}
