/*
 * Extends the grid's find panel with a drop-down for choosing a notification filter, and tells
 * listeners when the choice changes. The parameterless constructor binds the panel to whichever
 * CustomGridView was constructed last. The drop-down is filled from FilterItems and reset to All
 * each time the panel's visibility changes. Its value changes are re-raised as FilterItemChanged,
 * and CurrentFilter reads the choice back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Runtime.CompilerServices;
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraLayout.Custom;
using DevExpress.XtraGrid;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using System.Resources;

namespace ZennoDor.Modules.TechControl
{
    public class CustomFindControl : FindControl
    {
        /// <summary>
        /// Depends on CustomGridView.Instance having been set, and that field holds only the most
        /// recently constructed view.
        /// </summary>
        public CustomFindControl() 
            : this((ColumnView)CustomGridView.Instance, null)
        {
        }
        
        public event EventHandler<EventArgs> FilterItemChanged;
        
        /// <summary>
        /// Each entry pairs a display key with the NotificationFilter that the lookup edit stores
        /// as its EditValue, through DisplayMember "Display" and ValueMember "Value".
        /// </summary>
        [Translatable]
        public NotificationFilterItem[] FilterItems =
        {
            new NotificationFilterItem("OnAll", NotificationFilter.All),
            new NotificationFilterItem("OnlyAlerts", NotificationFilter.Alert),
            new NotificationFilterItem("OnlyReminders", NotificationFilter.Reminder),
            new NotificationFilterItem("WithoutNotice", NotificationFilter.WithoutNotice)
        };

        public CustomFindControl(ColumnView view, object properties) : base(view, properties)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomFindControl));
            this.filterItemLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.filterItemEdit = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCloseButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FindEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFind)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lciFindButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciClearButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterItemLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterItemEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ClearButton
            // 
            this.ClearButton.Location = new System.Drawing.Point(2, 52);
            // 
            // lciCloseButton
            // 
            this.lciCloseButton.Size = new System.Drawing.Size(20, 50);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(2, 17);
            // 
            // FindEdit
            // 
            this.FindEdit.Location = new System.Drawing.Point(22, 15);
            this.FindEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.FindEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.FindEdit.Properties.ContextImage = ((System.Drawing.Image)(resources.GetObject("lciFind.AppearanceItemCaption.Image")));
            this.FindEdit.Size = new System.Drawing.Size(350, 20);
            // 
            // lciFind
            // 
            this.lciFind.Size = new System.Drawing.Size(354, 50);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.filterItemEdit);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl1.Size = new System.Drawing.Size(643, 26);
            this.layoutControl1.Controls.SetChildIndex(this.filterItemEdit, 0);
            this.layoutControl1.Controls.SetChildIndex(this.CloseButton, 0);
            this.layoutControl1.Controls.SetChildIndex(this.FindButton, 0);
            this.layoutControl1.Controls.SetChildIndex(this.FindEdit, 0);
            this.layoutControl1.Controls.SetChildIndex(this.ClearButton, 0);
            // 
            // FindButton
            // 
            this.FindButton.Location = new System.Drawing.Point(376, 26);
            // 
            // lciFindButton
            // 
            this.lciFindButton.Location = new System.Drawing.Point(374, 24);
            this.lciFindButton.Size = new System.Drawing.Size(252, 26);
            // 
            // lciClearButton
            // 
            this.lciClearButton.Location = new System.Drawing.Point(0, 50);
            this.lciClearButton.Size = new System.Drawing.Size(626, 26);
            // 
            // lcGroupMain
            // 
            this.lcGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.lcGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.filterItemLayoutItem});
            this.lcGroupMain.OptionsItemText.TextToControlDistance = 5;
            this.lcGroupMain.Size = new System.Drawing.Size(626, 76);
            // 
            // filterItemLayoutItem
            // 
            this.filterItemLayoutItem.Control = this.filterItemEdit;
            this.filterItemLayoutItem.Location = new System.Drawing.Point(374, 0);
            this.filterItemLayoutItem.Name = "FilterItemField";
            this.filterItemLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.filterItemLayoutItem.Size = new System.Drawing.Size(252, 24);
            this.filterItemLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.filterItemLayoutItem.TextVisible = false;
            // 
            // filterItemEdit
            // 
            this.filterItemEdit.Location = new System.Drawing.Point(376, 2);
            this.filterItemEdit.MaximumSize = new System.Drawing.Size(135, 20);
            this.filterItemEdit.MinimumSize = new System.Drawing.Size(135, 20);
            this.filterItemEdit.Name = "comboBoxFilterItemsField";
            this.filterItemEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.filterItemEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display")});
            this.filterItemEdit.Properties.ContextImage = ((System.Drawing.Image)(resources.GetObject("zhl.Properties.ContextImage")));
            this.filterItemEdit.Properties.DisplayMember = "Display";
            this.filterItemEdit.Properties.DropDownRows = 4;
            this.filterItemEdit.Properties.NullText = "";
            this.filterItemEdit.Properties.PopupFormMinSize = new System.Drawing.Size(10, 10);
            this.filterItemEdit.Properties.PopupSizeable = false;
            this.filterItemEdit.Properties.ShowFooter = false;
            this.filterItemEdit.Properties.ShowHeader = false;
            this.filterItemEdit.Properties.ValueMember = "Value";
            this.filterItemEdit.Size = new System.Drawing.Size(135, 20);
            this.filterItemEdit.StyleController = this.layoutControl1;
            this.filterItemEdit.TabIndex = 8;
            this.filterItemEdit.EditValueChanged += new System.EventHandler(FilterItemEditValueChanged);
            // 
            // CustomFindControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "CustomFindControl";
            this.Size = new System.Drawing.Size(643, 26);
            this.VisibleChanged += new System.EventHandler(FindControlVisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.lciCloseButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FindEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFind)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lciFindButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciClearButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterItemLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterItemEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs when the panel is shown and when it is hidden, so any earlier choice is replaced by
        /// All each time, and the first layout item is hidden again.
        /// </summary>
        private void FindControlVisibleChanged(object sender, EventArgs e)
        {
            ((LayoutControl)this.layoutControl1).Items[0].Visibility = LayoutVisibility.Never;
            this.filterItemEdit.Properties.DataSource = FilterItems;
            this.filterItemEdit.EditValue = NotificationFilter.All;
        }

        private void FilterItemEditValueChanged(object sender, EventArgs e)
        {
            if (FilterItemChanged != null)
            {
                FilterItemChanged(this, e);
            }
        }

        public NotificationFilter CurrentFilter
        {
            // EditValue is null before the panel has first become visible or after the edit is
            // cleared; All is returned then.
            get { return (filterItemEdit.EditValue as NotificationFilter?) ?? NotificationFilter.All; }
        }

        private LayoutControlItem filterItemLayoutItem;

        private LookUpEdit filterItemEdit;
    }

    public class NotificationFilterItem
    {
        public NotificationFilterItem(string display, NotificationFilter value)
        {
            Display = display;
            Value = value;
        }

        [Translatable]
        public string Display { get; set; }

        public NotificationFilter Value { get; set; }
    }
}
