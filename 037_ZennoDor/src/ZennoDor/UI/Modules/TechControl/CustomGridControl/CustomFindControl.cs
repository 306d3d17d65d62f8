/*
 * Adds a drop-down lookup beside the search box of the grid's find panel, used to choose a
 * notification filter. InitializeComponent builds the lookup and places it inside the inherited
 * layout. The Load handler binds the lookup to FilterItems and selects All. Each later change of
 * the selection is raised again as FilterItemChanged, so the owner can read CurrentFilter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;

namespace ZennoDor.UI.Modules.TechControl.CustomGridControl;

public class CustomFindControl : DevExpress.XtraGrid.Controls.FindControl
{
    private LayoutControlItem lciSearchTypeProduct;

    private LookUpEdit lueSearchTypeProduct;

    /// <summary>
    /// Data source for the lookup; its Value property is the lookup's ValueMember, so EditValue
    /// holds a NotificationFilter.
    /// </summary>
    [Translatable]
    public NotificationFilterItem[] FilterItems = new NotificationFilterItem[4]
    {
        new NotificationFilterItem("All", NotificationFilter.All),
        new NotificationFilterItem("Alert", NotificationFilter.Alert),
        new NotificationFilterItem("Reminders", NotificationFilter.Reminder),
        new NotificationFilterItem("Without notice", NotificationFilter.WithoutNotice)
    };

    /// <summary>
    /// Read this only after Load has set EditValue; while EditValue is still null the unboxing cast
    /// cannot succeed.
    /// </summary>
    public NotificationFilter CurrentFilter => (NotificationFilter)lueSearchTypeProduct.EditValue;

    public event EventHandler<EventArgs> FilterItemChanged;

    public CustomFindControl()
        : this(CustomGridView.Instance, null)
    {
    }

    public CustomFindControl(ColumnView view, object properties)
        : base(view, properties)
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(CustomFindControl));
        lciSearchTypeProduct = new LayoutControlItem();
        lueSearchTypeProduct = new LookUpEdit();
        ((ISupportInitialize)lciCloseButton).BeginInit();
        ((ISupportInitialize)base.FindEdit.Properties).BeginInit();
        ((ISupportInitialize)lciFind).BeginInit();
        ((ISupportInitialize)findLayoutControl).BeginInit();
        ((Control)findLayoutControl).SuspendLayout();
        ((ISupportInitialize)lciFindButton).BeginInit();
        ((ISupportInitialize)lciClearButton).BeginInit();
        ((ISupportInitialize)lcGroupMain).BeginInit();
        ((ISupportInitialize)lciSearchTypeProduct).BeginInit();
        ((ISupportInitialize)lueSearchTypeProduct.Properties).BeginInit();
        SuspendLayout();
        ((Control)base.ClearButton).Location = new Point(2, 52);
        ((BaseLayoutItem)lciCloseButton).Size = new Size(20, 50);
        ((Control)base.CloseButton).Location = new Point(2, 17);
        ((Control)base.FindEdit).Location = new Point(22, 15);
        ((RepositoryItem)base.FindEdit.Properties).Appearance.Options.UseTextOptions = true;
        ((RepositoryItem)base.FindEdit.Properties).Appearance.TextOptions.HAlignment = HorzAlignment.Near;
        ((RepositoryItemTextEdit)base.FindEdit.Properties).ContextImage = (Image)componentResourceManager.GetObject("repositoryItemTextEdit2.ContextImage");
        ((Control)base.FindEdit).Size = new Size(350, 20);
        ((BaseLayoutItem)lciFind).Size = new Size(354, 50);
        ((Control)findLayoutControl).Controls.Add(lueSearchTypeProduct);
        ((Control)findLayoutControl).Margin = new Padding(0);
        findLayoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
        findLayoutControl.OptionsView.UseSkinIndents = false;
        ((Control)findLayoutControl).Size = new Size(643, 26);
        ((Control)findLayoutControl).Controls.SetChildIndex(lueSearchTypeProduct, 0);
        ((Control)findLayoutControl).Controls.SetChildIndex((Control)base.CloseButton, 0);
        ((Control)findLayoutControl).Controls.SetChildIndex((Control)base.FindButton, 0);
        ((Control)findLayoutControl).Controls.SetChildIndex((Control)base.FindEdit, 0);
        ((Control)findLayoutControl).Controls.SetChildIndex((Control)base.ClearButton, 0);
        ((Control)base.FindButton).Location = new Point(376, 26);
        ((BaseLayoutItem)lciFindButton).Location = new Point(374, 24);
        ((BaseLayoutItem)lciFindButton).Size = new Size(252, 26);
        ((BaseLayoutItem)lciClearButton).Location = new Point(0, 50);
        ((BaseLayoutItem)lciClearButton).Size = new Size(626, 26);
        lcGroupMain.EnableIndentsWithoutBorders = DefaultBoolean.False;
        lcGroupMain.Items.AddRange(new BaseLayoutItem[1] { lciSearchTypeProduct });
        lcGroupMain.OptionsItemText.TextToControlDistance = 5;
        ((BaseLayoutItem)lcGroupMain).Size = new Size(626, 76);
        lciSearchTypeProduct.Control = lueSearchTypeProduct;
        lciSearchTypeProduct.Location = new Point(374, 0);
        lciSearchTypeProduct.Name = "lciSearchTypeProduct";
        lciSearchTypeProduct.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
        lciSearchTypeProduct.Size = new Size(252, 24);
        lciSearchTypeProduct.TextSize = new Size(0, 0);
        lciSearchTypeProduct.TextVisible = false;
        lueSearchTypeProduct.Location = new Point(376, 2);
        lueSearchTypeProduct.MaximumSize = new Size(135, 20);
        lueSearchTypeProduct.MinimumSize = new Size(135, 20);
        lueSearchTypeProduct.Name = "lueSearchTypeProduct";
        lueSearchTypeProduct.Properties.Buttons.AddRange(new EditorButton[1]
        {
            new EditorButton(ButtonPredefines.Combo)
        });
        lueSearchTypeProduct.Properties.Columns.AddRange(new LookUpColumnInfo[1]
        {
            new LookUpColumnInfo("DisplayText")
        });
        lueSearchTypeProduct.Properties.ContextImage = (Image)componentResourceManager.GetObject("repositoryItemTextEdit1.ContextImage");
        lueSearchTypeProduct.Properties.DisplayMember = "DisplayText";
        lueSearchTypeProduct.Properties.DropDownRows = 4;
        lueSearchTypeProduct.Properties.NullText = "";
        lueSearchTypeProduct.Properties.PopupFormMinSize = new Size(10, 10);
        lueSearchTypeProduct.Properties.PopupSizeable = false;
        lueSearchTypeProduct.Properties.ShowFooter = false;
        lueSearchTypeProduct.Properties.ShowHeader = false;
        lueSearchTypeProduct.Properties.ValueMember = "Value";
        lueSearchTypeProduct.Size = new Size(135, 20);
        lueSearchTypeProduct.StyleController = findLayoutControl;
        lueSearchTypeProduct.TabIndex = 8;
        lueSearchTypeProduct.EditValueChanged += OnSearchTypeEditValueChanged;
        base.AutoScaleDimensions = new SizeF(96f, 96f);
        base.AutoScaleMode = AutoScaleMode.Dpi;
        base.Name = "CustomFindControl";
        base.Size = new Size(643, 26);
        base.Load += CustomFindControl_Load;
        ((ISupportInitialize)lciCloseButton).EndInit();
        ((ISupportInitialize)base.FindEdit.Properties).EndInit();
        ((ISupportInitialize)lciFind).EndInit();
        ((ISupportInitialize)findLayoutControl).EndInit();
        ((Control)findLayoutControl).ResumeLayout(false);
        ((ISupportInitialize)lciFindButton).EndInit();
        ((ISupportInitialize)lciClearButton).EndInit();
        ((ISupportInitialize)lcGroupMain).EndInit();
        ((ISupportInitialize)lciSearchTypeProduct).EndInit();
        ((ISupportInitialize)lueSearchTypeProduct.Properties).EndInit();
        ResumeLayout(false);
    }

    /// <summary>
    /// Hides the find box's first editor button, then selects All as the starting filter.
    /// </summary>
    private void CustomFindControl_Load(object sender, EventArgs e)
    {
        ((RepositoryItemButtonEdit)base.FindEdit.Properties).Buttons[0].Visible = false;
        lueSearchTypeProduct.Properties.DataSource = FilterItems;
        lueSearchTypeProduct.EditValue = NotificationFilter.All;
    }

    private void OnSearchTypeEditValueChanged(object sender, EventArgs e)
    {
        if (this.FilterItemChanged != null)
        {
            EventHandler<EventArgs> eventHandler = this.FilterItemChanged;
            EventArgs e2 = e;
            eventHandler(this, e2);
        }
    }
}
