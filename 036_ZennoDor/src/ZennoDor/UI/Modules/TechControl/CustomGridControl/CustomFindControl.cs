/*
 * Search panel for a grid that extends the DevExpress find panel with a drop-down for choosing a
 * NotificationFilter. InitializeComponent creates the drop-down and places it in the inherited
 * layout to the right of the search box. On Load, InitFilterItems binds the drop-down to
 * FilterItems and selects All. Every change of the selected value raises FilterItemChanged, and
 * listeners read CurrentFilter to get the chosen filter.
 */
using ZennoDor.Modules.TechControl;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;

using System.ComponentModel;
using GarraTix;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraGrid.Views.Printing;
using DevExpress.XtraGrid.Views.Tile.ViewInfo;
using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo;
using DevExpress.XtraPrinting;

using System.Linq;
using System.ComponentModel.Design;

namespace ZennoDor.UI.Modules.TechControl.CustomGridControl
{
    public class CustomFindControl : FindControl
    {
        private DevExpress.XtraLayout.LayoutControlItem filterLItem;
        private DevExpress.XtraEditors.LookUpEdit filterEdit;
        public event System.EventHandler<System.EventArgs> FilterItemChanged;
        #region Implementation
        private void InitFilterItems()
        {
            // Runs at Load, after InitializeComponent has configured the inherited search editor,
            // so hiding its first button here is not undone by the designer code.
            base.FindEdit.Properties.Buttons[0].Visible = false;
            // Because ValueMember is "Value", EditValue holds the chosen item's NotificationFilter
            // rather than the item itself.
            filterEdit.Properties.DataSource = FilterItems;
            // The EditValueChanged handler is already attached, so changing the value from empty
            // to All raises FilterItemChanged once during load.
            filterEdit.EditValue = NotificationFilter.All;
        }


        /// <summary>
        /// A public field that is read only at Load, so replacing it after Load does not change the
        /// list already bound.
        /// </summary>
        [Translatable]
        public NotificationFilterItem[] FilterItems = new NotificationFilterItem[] {
            new NotificationFilterItem( "Смена тренировки", NotificationFilter.All),
            new NotificationFilterItem( "Срочное планирование", NotificationFilter.Alert),
            new NotificationFilterItem( "Планирование заводов", NotificationFilter.Reminder),
            new NotificationFilterItem( "Смена оборудования", NotificationFilter.WithoutNotice),
        };
        #endregion

        #region Public constructors
        /// <summary>
        /// Initializes a new instance of the CustomFindControl class
        /// </summary>
        public CustomFindControl()
            : this(CustomGridView.Instance, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CustomFindControl class
        /// </summary>
        /// <param name="properties">Customized repository item</param>
        public CustomFindControl(ColumnView view, object properties):base(view, properties)
        {
            // Runs after the base constructor, which builds the inherited layout items that this
            // method resizes and adds the filter item to.
            InitializeComponent();
        }
        #endregion
        #region Event handlers
        private void FilterItemChanged_(object sender, EventArgs e)
        {
            // Does nothing when there are no subscribers. Listeners receive this control as sender
            // instead of the inner editor.
            if (FilterItemChanged != null)
                FilterItemChanged(this, e);
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomFindControl));
            this.filterLItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.filterEdit = new DevExpress.XtraEditors.LookUpEdit();
            ((ISupportInitialize)this.lciCloseButton).BeginInit();
            ((ISupportInitialize)base.FindEdit.Properties).BeginInit();
            ((ISupportInitialize)this.lciFind).BeginInit();
            ((ISupportInitialize)this.findLayoutControl).BeginInit();
            this.findLayoutControl.SuspendLayout();
            ((ISupportInitialize)this.lciFindButton).BeginInit();
            ((ISupportInitialize)this.lciClearButton).BeginInit();
            ((ISupportInitialize)this.lcGroupMain).BeginInit();
            ((ISupportInitialize)this.filterLItem).BeginInit();
            ((ISupportInitialize)this.filterEdit.Properties).BeginInit();
            this.SuspendLayout();
            this.ClearButton.Location = new System.Drawing.Point(2, 52);
            this.lciCloseButton.Size = new System.Drawing.Size(20, 50);
            this.CloseButton.Location = new System.Drawing.Point(2, 17);
            this.FindEdit.Location = new System.Drawing.Point(22, 15);
            this.FindEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.FindEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.FindEdit.Properties.ContextImage = (System.Drawing.Image)resources.GetObject("FindEdit.Properties.ContextImage");
            base.FindEdit.Size = new System.Drawing.Size(350, 20);
            this.lciFind.Size = new System.Drawing.Size(354, 50);
            this.findLayoutControl.Controls.Add(this.filterEdit);
            this.findLayoutControl.Margin = new System.Windows.Forms.Padding(0);
            this.findLayoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
            this.findLayoutControl.OptionsView.UseSkinIndents = false;
            this.findLayoutControl.Size = new System.Drawing.Size(643, 26);
            this.findLayoutControl.Controls.SetChildIndex(this.filterEdit, 0);
            this.findLayoutControl.Controls.SetChildIndex(this.CloseButton, 0);
            this.findLayoutControl.Controls.SetChildIndex(this.FindButton, 0);
            this.findLayoutControl.Controls.SetChildIndex(this.FindEdit, 0);
            this.findLayoutControl.Controls.SetChildIndex(this.ClearButton, 0);
            this.FindButton.Location = new System.Drawing.Point(376, 26);
            this.lciFindButton.Location = new System.Drawing.Point(374, 24);
            this.lciFindButton.Size = new System.Drawing.Size(252, 26);
            this.lciClearButton.Location = new System.Drawing.Point(0, 50);
            this.lciClearButton.Size = new System.Drawing.Size(626, 26);
            this.lcGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.lcGroupMain.Items.AddRange(new BaseLayoutItem[] {
                this.filterLItem});
            this.lcGroupMain.OptionsItemText.TextToControlDistance = 5;
            this.lcGroupMain.Size = new System.Drawing.Size(626, 76);
            // 
            // filterLItem
            // 
            this.filterLItem.Control = this.filterEdit;
            this.filterLItem.Location = new System.Drawing.Point(374, 0);
            this.filterLItem.Name = "filterLItem";
            this.filterLItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.filterLItem.Size = new System.Drawing.Size(252, 24);
            this.filterLItem.TextSize = new System.Drawing.Size(0, 0);
            this.filterLItem.TextVisible = false;
            // 
            // filterEdit
            // 
            this.filterEdit.Location = new System.Drawing.Point(376, 2);
            this.filterEdit.MaximumSize = new System.Drawing.Size(135, 20);
            this.filterEdit.MinimumSize = new System.Drawing.Size(135, 20);
            this.filterEdit.Name = "kqr";
            this.filterEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.filterEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayName")});
            this.filterEdit.Properties.ContextImage = (System.Drawing.Image)resources.GetObject("kqr.Properties.ContextImage");
            this.filterEdit.Properties.DisplayMember = "DisplayName";
            this.filterEdit.Properties.DropDownRows = 4;
            this.filterEdit.Properties.NullText = "";
            this.filterEdit.Properties.PopupFormMinSize = new System.Drawing.Size(10, 10);
            this.filterEdit.Properties.PopupSizeable = false;
            this.filterEdit.Properties.ShowFooter = false;
            this.filterEdit.Properties.ShowHeader = false;
            this.filterEdit.Properties.ValueMember = "Value";
            this.filterEdit.Size = new System.Drawing.Size(135, 20);
            this.filterEdit.StyleController = this.findLayoutControl;
            this.filterEdit.TabIndex = 8;
            filterEdit.EditValueChanged += FilterItemChanged_;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "CustomFindControl";
            this.Size = new System.Drawing.Size(643, 26);
            this.Load += new System.EventHandler(this.CustomFindControl_Load);
            ((ISupportInitialize)this.lciCloseButton).EndInit();
            ((ISupportInitialize)base.FindEdit.Properties).EndInit();
            ((ISupportInitialize)this.lciFind).EndInit();
            ((ISupportInitialize)this.findLayoutControl).EndInit();
            this.findLayoutControl.ResumeLayout(false);
            ((ISupportInitialize)this.lciFindButton).EndInit();
            ((ISupportInitialize)this.lciClearButton).EndInit();
            ((ISupportInitialize)this.lcGroupMain).EndInit();
            ((ISupportInitialize)this.filterLItem).EndInit();
            ((ISupportInitialize)this.filterEdit.Properties).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Загрузка дилалога
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomFindControl_Load(object sender, EventArgs e)
        {
            InitFilterItems();
        }
        #endregion

        #region Properties
        public NotificationFilter CurrentFilter
        {
            get
            {
                // Falls back to All when EditValue is null or not a NotificationFilter, as it is
                // before Load.
                return (filterEdit.EditValue as NotificationFilter?) ?? NotificationFilter.All;
            }
        }
        #endregion
    }

    /// <summary>
    /// Row type for the filter drop-down: Display holds the text and Value holds the filter.
    /// </summary>
    public class NotificationFilterItem
    {
        private string display;
        private NotificationFilter value;

        [Translatable]
        public string Display
        {
            get { return display; }
            set { display = value; }
        }

        public NotificationFilter Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        public NotificationFilterItem(string display, NotificationFilter value)
        {
            Display = display;
            Value = value;
        }
    }
}
