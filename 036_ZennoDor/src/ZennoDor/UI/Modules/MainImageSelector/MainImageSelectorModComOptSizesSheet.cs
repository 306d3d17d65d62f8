/*
 * A settings sheet with three DevExpress dropdowns, one for each of the small, medium and large
 * image sizes. Each editor's value is data-bound through the base class binding source bs, and
 * InitializeComponent sets up these bindings and the layout. The Load handler then fills each
 * dropdown with its matching public size array. Picking an item writes that item's value member
 * back through the binding to the bound object.
 */
#nullable disable
using System;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.UI.Modules.MainImageSelector;

public class MainImageSelectorModComOptSizesSheet : ModuleControl
{
    private System.ComponentModel.IContainer components;

    private global::DevExpress.XtraEditors.LookUpEdit largeImagesSizeLookUpEdit;

    private global::DevExpress.XtraEditors.LookUpEdit smallImagesSizeLookUpEdit;

    private global::DevExpress.XtraEditors.GroupControl sizesGroupControl;

    private global::DevExpress.XtraEditors.LabelControl largeImagesSizeLabel;

    private global::DevExpress.XtraEditors.LookUpEdit mediumImagesSizeLookUpEdit;

    private global::DevExpress.XtraEditors.LabelControl mediumImagesSizeLabel;

    private LabelControl smallImagesSizeLabel;

    /// <summary>
    /// Each entry pairs a pixel size with a caption string. Entries are sorted by width and then by
    /// height, from 16x16 up to 48x48. The array has 12 entries, and the Load handler also uses
    /// that count as the dropdown's row count.
    /// </summary>
    public LookUpEditItem[] smallImagesSizeComboBoxItems = new LookUpEditItem[12]
    {
        new LookUpEditItem(new System.Drawing.Size(16, 16), global::ResourceStrings.DecryptString("", 61326)),
        new LookUpEditItem(new System.Drawing.Size(24, 16), global::ResourceStrings.DecryptString("", 59020)),
        new LookUpEditItem(new System.Drawing.Size(24, 24), global::ResourceStrings.DecryptString("", 59472)),
        new LookUpEditItem(new System.Drawing.Size(32, 16), global::ResourceStrings.DecryptString("", 59845)),
        new LookUpEditItem(new System.Drawing.Size(32, 24), global::ResourceStrings.DecryptString("", 59369)),
        new LookUpEditItem(new System.Drawing.Size(32, 32), global::ResourceStrings.DecryptString("", 60311)),
        new LookUpEditItem(new System.Drawing.Size(40, 20), global::ResourceStrings.DecryptString("", 63515)),
        new LookUpEditItem(new System.Drawing.Size(40, 32), global::ResourceStrings.DecryptString("", 61865)),
        new LookUpEditItem(new System.Drawing.Size(40, 40), global::ResourceStrings.DecryptString("", 63510)),
        new LookUpEditItem(new System.Drawing.Size(48, 24), global::ResourceStrings.DecryptString("", 61848)),
        new LookUpEditItem(new System.Drawing.Size(48, 36), global::ResourceStrings.DecryptString("", 62740)),
        new LookUpEditItem(new System.Drawing.Size(48, 48), global::ResourceStrings.DecryptString("", 62232))
    };

    /// <summary>
    /// Holds 15 sizes, from 16x16 up to 96x96, in the same width-then-height order as the small
    /// list. Some entries also appear in the small and large lists with the same size and the same
    /// caption key.
    /// </summary>
    public LookUpEditItem[] mediumImagesSizeComboBoxItems = new LookUpEditItem[15]
    {
        new LookUpEditItem(new System.Drawing.Size(16, 16), global::ResourceStrings.DecryptString("", 61326)),
        new LookUpEditItem(new System.Drawing.Size(24, 16), global::ResourceStrings.DecryptString("", 59020)),
        new LookUpEditItem(new System.Drawing.Size(24, 24), global::ResourceStrings.DecryptString("", 59472)),
        new LookUpEditItem(new System.Drawing.Size(36, 18), global::ResourceStrings.DecryptString("", 59586)),
        new LookUpEditItem(new System.Drawing.Size(36, 28), global::ResourceStrings.DecryptString("", 60603)),
        new LookUpEditItem(new System.Drawing.Size(36, 36), global::ResourceStrings.DecryptString("", 61508)),
        new LookUpEditItem(new System.Drawing.Size(56, 28), global::ResourceStrings.DecryptString("", 63717)),
        new LookUpEditItem(new System.Drawing.Size(56, 40), global::ResourceStrings.DecryptString("", 58647)),
        new LookUpEditItem(new System.Drawing.Size(56, 56), global::ResourceStrings.DecryptString("", 62846)),
        new LookUpEditItem(new System.Drawing.Size(76, 38), global::ResourceStrings.DecryptString("", 63306)),
        new LookUpEditItem(new System.Drawing.Size(76, 56), global::ResourceStrings.DecryptString("", 57903)),
        new LookUpEditItem(new System.Drawing.Size(76, 76), global::ResourceStrings.DecryptString("", 57530)),
        new LookUpEditItem(new System.Drawing.Size(96, 48), global::ResourceStrings.DecryptString("", 58873)),
        new LookUpEditItem(new System.Drawing.Size(96, 72), global::ResourceStrings.DecryptString("", 60668)),
        new LookUpEditItem(new System.Drawing.Size(96, 96), global::ResourceStrings.DecryptString("", 59330))
    };

    /// <summary>
    /// Holds 14 sizes, from 32x16 up to 96x96. Its smallest width is 32, so 16- and 24-wide sizes
    /// are not offered here.
    /// </summary>
    public LookUpEditItem[] largeImagesSizeComboBoxItems = new LookUpEditItem[14]
    {
        new LookUpEditItem(new System.Drawing.Size(32, 16), global::ResourceStrings.DecryptString("", 59845)),
        new LookUpEditItem(new System.Drawing.Size(32, 32), global::ResourceStrings.DecryptString("", 60311)),
        new LookUpEditItem(new System.Drawing.Size(48, 24), global::ResourceStrings.DecryptString("", 61848)),
        new LookUpEditItem(new System.Drawing.Size(48, 36), global::ResourceStrings.DecryptString("", 62740)),
        new LookUpEditItem(new System.Drawing.Size(48, 48), global::ResourceStrings.DecryptString("", 62232)),
        new LookUpEditItem(new System.Drawing.Size(64, 32), global::ResourceStrings.DecryptString("", 60751)),
        new LookUpEditItem(new System.Drawing.Size(64, 48), global::ResourceStrings.DecryptString("", 57637)),
        new LookUpEditItem(new System.Drawing.Size(64, 64), global::ResourceStrings.DecryptString("", 58878)),
        new LookUpEditItem(new System.Drawing.Size(80, 40), global::ResourceStrings.DecryptString("", 62974)),
        new LookUpEditItem(new System.Drawing.Size(80, 60), global::ResourceStrings.DecryptString("", 58031)),
        new LookUpEditItem(new System.Drawing.Size(80, 80), global::ResourceStrings.DecryptString("", 61376)),
        new LookUpEditItem(new System.Drawing.Size(96, 48), global::ResourceStrings.DecryptString("", 58873)),
        new LookUpEditItem(new System.Drawing.Size(96, 72), global::ResourceStrings.DecryptString("", 60668)),
        new LookUpEditItem(new System.Drawing.Size(96, 96), global::ResourceStrings.DecryptString("", 59330))
    };

    public MainImageSelectorModComOptSizesSheet()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Sets DropDownRows to the array length so every size shows in the popup without scrolling,
    /// for example 15 rows for the medium list. The arrays are read only here. Assigning a new
    /// array to one of these public fields before Load changes the list. Assigning one after Load
    /// leaves the editor on the old array.
    /// </summary>
    private void MainImageSelectorModComOptSizesSheet_Load(object sender, EventArgs e)
    {
        this.smallImagesSizeLookUpEdit.Properties.DataSource = this.smallImagesSizeComboBoxItems;
        this.smallImagesSizeLookUpEdit.Properties.DropDownRows = this.smallImagesSizeComboBoxItems.Length;
        this.mediumImagesSizeLookUpEdit.Properties.DataSource = this.mediumImagesSizeComboBoxItems;
        this.mediumImagesSizeLookUpEdit.Properties.DropDownRows = this.mediumImagesSizeComboBoxItems.Length;
        this.largeImagesSizeLookUpEdit.Properties.DataSource = this.largeImagesSizeComboBoxItems;
        this.largeImagesSizeLookUpEdit.Properties.DropDownRows = this.largeImagesSizeComboBoxItems.Length;
    }

    /// <summary>
    /// InitializeComponent never assigns components, so the null check is what keeps this from
    /// throwing unless something else sets the field.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a 360-wide group docked to the top with three rows at y 29, 53 and 77. The 24-pixel
    /// step is each row's 20-pixel height plus a 4-pixel bottom margin. Labels span x 10 to 230,
    /// and editors span 230 to 350. Labels are anchored left and right, so they stretch when the
    /// control widens, while editors stay pinned to the right. Tab order alternates between label
    /// and editor, from small through large. The BeginInit and EndInit pairs bracket all property
    /// changes, so the editors and bs apply their settings together.
    /// </summary>
    private void InitializeComponent()
    {
        this.largeImagesSizeLookUpEdit = new global::DevExpress.XtraEditors.LookUpEdit();
        this.smallImagesSizeLookUpEdit = new global::DevExpress.XtraEditors.LookUpEdit();
        this.sizesGroupControl = new global::DevExpress.XtraEditors.GroupControl();
        this.largeImagesSizeLabel = new global::DevExpress.XtraEditors.LabelControl();
        this.mediumImagesSizeLookUpEdit = new global::DevExpress.XtraEditors.LookUpEdit();
        this.mediumImagesSizeLabel = new global::DevExpress.XtraEditors.LabelControl();
        this.smallImagesSizeLabel = new global::DevExpress.XtraEditors.LabelControl();
        ((System.ComponentModel.ISupportInitialize)this.bs).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.largeImagesSizeLookUpEdit.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.smallImagesSizeLookUpEdit.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.sizesGroupControl).BeginInit();
        this.sizesGroupControl.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.mediumImagesSizeLookUpEdit.Properties).BeginInit();
        this.SuspendLayout();
        this.largeImagesSizeLookUpEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.largeImagesSizeLookUpEdit.DataBindings.Add(new Binding(global::ResourceStrings.DecryptString("", 62816), this.bs, global::ResourceStrings.DecryptString("", 58888), true));
        this.largeImagesSizeLookUpEdit.Location = new System.Drawing.Point(230, 77);
        this.largeImagesSizeLookUpEdit.Margin = new Padding(0);
        this.largeImagesSizeLookUpEdit.Name = global::ResourceStrings.DecryptString("", 61915);
        this.largeImagesSizeLookUpEdit.Properties.Buttons.AddRange(new EditorButton[1]
        {
            new EditorButton(ButtonPredefines.Combo)
        });
        this.largeImagesSizeLookUpEdit.Properties.Columns.AddRange(new global::DevExpress.XtraEditors.Controls.LookUpColumnInfo[1]
        {
            new global::DevExpress.XtraEditors.Controls.LookUpColumnInfo(global::ResourceStrings.DecryptString("", 58068), global::ResourceStrings.DecryptString("", 61857))
        });
        this.largeImagesSizeLookUpEdit.Properties.DisplayMember = global::ResourceStrings.DecryptString("", 58068);
        this.largeImagesSizeLookUpEdit.Properties.NullText = "";
        this.largeImagesSizeLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
        this.largeImagesSizeLookUpEdit.Properties.ShowFooter = false;
        this.largeImagesSizeLookUpEdit.Properties.ShowHeader = false;
        this.largeImagesSizeLookUpEdit.Properties.ValueMember = global::ResourceStrings.DecryptString("", 60972);
        this.largeImagesSizeLookUpEdit.Size = new System.Drawing.Size(120, 20);
        this.largeImagesSizeLookUpEdit.TabIndex = 5;
        this.smallImagesSizeLookUpEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.smallImagesSizeLookUpEdit.DataBindings.Add(new Binding(global::ResourceStrings.DecryptString("", 62816), this.bs, global::ResourceStrings.DecryptString("", 62894), true));
        this.smallImagesSizeLookUpEdit.Location = new System.Drawing.Point(230, 29);
        this.smallImagesSizeLookUpEdit.Margin = new Padding(0, 0, 0, 4);
        this.smallImagesSizeLookUpEdit.Name = global::ResourceStrings.DecryptString("", 58105);
        this.smallImagesSizeLookUpEdit.Properties.Buttons.AddRange(new EditorButton[1]
        {
            new EditorButton(ButtonPredefines.Combo)
        });
        this.smallImagesSizeLookUpEdit.Properties.Columns.AddRange(new global::DevExpress.XtraEditors.Controls.LookUpColumnInfo[1]
        {
            new global::DevExpress.XtraEditors.Controls.LookUpColumnInfo(global::ResourceStrings.DecryptString("", 58068), global::ResourceStrings.DecryptString("", 61857))
        });
        this.smallImagesSizeLookUpEdit.Properties.DisplayMember = global::ResourceStrings.DecryptString("", 58068);
        this.smallImagesSizeLookUpEdit.Properties.NullText = "";
        this.smallImagesSizeLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
        this.smallImagesSizeLookUpEdit.Properties.ShowFooter = false;
        this.smallImagesSizeLookUpEdit.Properties.ShowHeader = false;
        this.smallImagesSizeLookUpEdit.Properties.ValueMember = global::ResourceStrings.DecryptString("", 60972);
        this.smallImagesSizeLookUpEdit.Size = new System.Drawing.Size(120, 20);
        this.smallImagesSizeLookUpEdit.TabIndex = 1;
        this.sizesGroupControl.Controls.Add(this.largeImagesSizeLookUpEdit);
        this.sizesGroupControl.Controls.Add(this.largeImagesSizeLabel);
        this.sizesGroupControl.Controls.Add(this.mediumImagesSizeLookUpEdit);
        this.sizesGroupControl.Controls.Add(this.mediumImagesSizeLabel);
        this.sizesGroupControl.Controls.Add(this.smallImagesSizeLookUpEdit);
        this.sizesGroupControl.Controls.Add(this.smallImagesSizeLabel);
        this.sizesGroupControl.Dock = DockStyle.Top;
        this.sizesGroupControl.Location = new System.Drawing.Point(0, 0);
        this.sizesGroupControl.Name = global::ResourceStrings.DecryptString("", 63556);
        this.sizesGroupControl.Size = new System.Drawing.Size(360, 107);
        this.sizesGroupControl.TabIndex = 0;
        this.sizesGroupControl.Text = global::ResourceStrings.DecryptString("", 58687);
        this.largeImagesSizeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.largeImagesSizeLabel.AutoSizeMode = LabelAutoSizeMode.None;
        this.largeImagesSizeLabel.Location = new System.Drawing.Point(10, 77);
        this.largeImagesSizeLabel.Margin = new Padding(0);
        this.largeImagesSizeLabel.Name = global::ResourceStrings.DecryptString("", 59348);
        this.largeImagesSizeLabel.Size = new System.Drawing.Size(220, 20);
        this.largeImagesSizeLabel.TabIndex = 4;
        this.largeImagesSizeLabel.Text = global::ResourceStrings.DecryptString("", 63335);
        this.mediumImagesSizeLookUpEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.mediumImagesSizeLookUpEdit.DataBindings.Add(new Binding(global::ResourceStrings.DecryptString("", 62816), this.bs, global::ResourceStrings.DecryptString("", 58666), true));
        this.mediumImagesSizeLookUpEdit.Location = new System.Drawing.Point(230, 53);
        this.mediumImagesSizeLookUpEdit.Margin = new Padding(0, 0, 0, 4);
        this.mediumImagesSizeLookUpEdit.Name = global::ResourceStrings.DecryptString("", 59401);
        this.mediumImagesSizeLookUpEdit.Properties.Buttons.AddRange(new EditorButton[1]
        {
            new EditorButton(ButtonPredefines.Combo)
        });
        this.mediumImagesSizeLookUpEdit.Properties.Columns.AddRange(new global::DevExpress.XtraEditors.Controls.LookUpColumnInfo[1]
        {
            new global::DevExpress.XtraEditors.Controls.LookUpColumnInfo(global::ResourceStrings.DecryptString("", 58068), global::ResourceStrings.DecryptString("", 61857))
        });
        this.mediumImagesSizeLookUpEdit.Properties.DisplayMember = global::ResourceStrings.DecryptString("", 58068);
        this.mediumImagesSizeLookUpEdit.Properties.NullText = "";
        this.mediumImagesSizeLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
        this.mediumImagesSizeLookUpEdit.Properties.ShowFooter = false;
        this.mediumImagesSizeLookUpEdit.Properties.ShowHeader = false;
        this.mediumImagesSizeLookUpEdit.Properties.ValueMember = global::ResourceStrings.DecryptString("", 60972);
        this.mediumImagesSizeLookUpEdit.Size = new System.Drawing.Size(120, 20);
        this.mediumImagesSizeLookUpEdit.TabIndex = 3;
        this.mediumImagesSizeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.mediumImagesSizeLabel.AutoSizeMode = LabelAutoSizeMode.None;
        this.mediumImagesSizeLabel.Location = new System.Drawing.Point(10, 53);
        this.mediumImagesSizeLabel.Margin = new Padding(0, 0, 0, 4);
        this.mediumImagesSizeLabel.Name = global::ResourceStrings.DecryptString("", 61586);
        this.mediumImagesSizeLabel.Size = new System.Drawing.Size(220, 20);
        this.mediumImagesSizeLabel.TabIndex = 2;
        this.mediumImagesSizeLabel.Text = global::ResourceStrings.DecryptString("", 57778);
        this.smallImagesSizeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.smallImagesSizeLabel.AutoSizeMode = LabelAutoSizeMode.None;
        this.smallImagesSizeLabel.Location = new System.Drawing.Point(10, 29);
        this.smallImagesSizeLabel.Margin = new Padding(0, 0, 0, 4);
        this.smallImagesSizeLabel.Name = global::ResourceStrings.DecryptString("", 57713);
        this.smallImagesSizeLabel.Size = new System.Drawing.Size(220, 20);
        this.smallImagesSizeLabel.TabIndex = 0;
        this.smallImagesSizeLabel.Text = global::ResourceStrings.DecryptString("", 62715);
        this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.Controls.Add(this.sizesGroupControl);
        this.Name = global::ResourceStrings.DecryptString("", 60827);
        this.Size = new System.Drawing.Size(360, 124);
        this.Text = global::ResourceStrings.DecryptString("", 63125);
        this.Load += MainImageSelectorModComOptSizesSheet_Load;
        ((System.ComponentModel.ISupportInitialize)this.bs).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.largeImagesSizeLookUpEdit.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.smallImagesSizeLookUpEdit.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.sizesGroupControl).EndInit();
        this.sizesGroupControl.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)this.mediumImagesSizeLookUpEdit.Properties).EndInit();
        this.ResumeLayout(false);
    }
}
