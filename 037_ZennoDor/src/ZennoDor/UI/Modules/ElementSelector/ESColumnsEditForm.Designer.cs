using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace ZennoDor.UI.Modules.ElementSelector {
  public partial class ESColumnsEditForm {
    private TreeList tl_Columns;
    private TreeListColumn tlc_Select;
    private TreeListColumn tlc_Caption;
    private TreeListColumn tlc_Name;
    private DevExpress.XtraEditors.PanelControl pc_ButtonPanel;
    private DevExpress.XtraEditors.SimpleButton sb_OK;
    private DevExpress.XtraBars.BarManager barManager1;
    private DevExpress.XtraBars.Bar bar1;
    private DevExpress.XtraBars.BarButtonItem bbi_Add;
    private DevExpress.XtraBars.BarSubItem bsi_RemoveAll;
    private DevExpress.XtraBars.BarButtonItem bbi_Cancel;
    private DevExpress.XtraBars.BarDockControl barDockControl1;
    private DevExpress.XtraBars.BarDockControl barDockControl2;
    private DevExpress.XtraBars.BarDockControl barDockControl3;
    private DevExpress.XtraBars.BarDockControl barDockControl4;
    private DevExpress.Utils.ImageCollection ic_Images;
    private DevExpress.XtraEditors.DropDownButton dpd_PresetsButton;
    private BarButtonItem bbi_SetDefault;

    [TranslatableAttribute]
    public string[] arr_columnNameAdd = new string[] { string.Empty, Resources.txt_value, Resources.txt_annotation, Resources.txt_status };
    [TranslatableAttribute]
    public string str_UnknownParameters = Resources.str_UnknownParameters;

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ESColumnsEditForm));
      this.tl_Columns = new DevExpress.XtraTreeList.TreeList();
      this.tlc_Select = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.tlc_Caption = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.tlc_Name = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.pc_ButtonPanel = new DevExpress.XtraEditors.PanelControl();
      this.dpd_PresetsButton = new DevExpress.XtraEditors.DropDownButton();
      this.sb_OK = new DevExpress.XtraEditors.SimpleButton();
      this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
      this.bar1 = new DevExpress.XtraBars.Bar();
      this.bbi_Add = new DevExpress.XtraBars.BarButtonItem();
      this.bsi_RemoveAll = new DevExpress.XtraBars.BarSubItem();
      this.bbi_Cancel = new DevExpress.XtraBars.BarButtonItem();
      this.bbi_SetDefault = new DevExpress.XtraBars.BarButtonItem();
      this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
      this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
      this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
      this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
      this.ic_Images = new DevExpress.Utils.ImageCollection(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.tl_Columns)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pc_ButtonPanel)).BeginInit();
      this.pc_ButtonPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ic_Images)).BeginInit();
      this.SuspendLayout();

      this.tl_Columns.NodesReloaded += new System.EventHandler(this.tl_Columns_NodesReloaded);
      // 
      // tl_Columns
      // 
      this.tl_Columns.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlc_Select,
            this.tlc_Caption,
            this.tlc_Name});
      this.tl_Columns.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tl_Columns.Location = new System.Drawing.Point(0, 24);
      this.tl_Columns.Name = "tl_Columns";
      this.tl_Columns.OptionsCustomization.AllowQuickHideColumns = false;
      this.tl_Columns.OptionsLayout.AddNewColumns = false;
      this.tl_Columns.OptionsMenu.EnableColumnMenu = false;
      this.tl_Columns.OptionsMenu.EnableFooterMenu = false;
      this.tl_Columns.OptionsMenu.ShowAutoFilterRowItem = false;
      this.tl_Columns.OptionsMenu.ShowExpandCollapseItems = false;
      this.tl_Columns.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.tl_Columns.OptionsView.CheckBoxStyle = DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle.Check;
      this.tl_Columns.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
      this.tl_Columns.OptionsView.ShowHorzLines = false;
      this.tl_Columns.OptionsView.ShowIndicator = false;
      this.tl_Columns.OptionsView.ShowVertLines = false;
      this.tl_Columns.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
      this.tl_Columns.Size = new System.Drawing.Size(308, 287);
      this.tl_Columns.TabIndex = 15;
      this.tl_Columns.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.tl_Columns_AfterCheckNode);
      this.tl_Columns.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.tl_Columns_FocusedNodeChanged);

      this.tl_Columns.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.tl_Columns_CustomDrawNodeCell);
      this.tl_Columns.CustomDrawNodeCheckBox += new DevExpress.XtraTreeList.CustomDrawNodeCheckBoxEventHandler(this.tl_Columns_CustomDrawNodeCheckBox);
      // 
      // tlc_Select
      // 
      this.tlc_Select.Caption = "Select";
      this.tlc_Select.FieldName = "Select";
      this.tlc_Select.Name = "tlc_Select";
      this.tlc_Select.OptionsColumn.AllowEdit = false;
      this.tlc_Select.OptionsColumn.AllowMove = false;
      this.tlc_Select.OptionsColumn.AllowMoveToCustomizationForm = false;
      this.tlc_Select.OptionsColumn.AllowSort = false;
      // 
      // tlc_Caption
      // 
      this.tlc_Caption.Caption = "Parameter";
      this.tlc_Caption.FieldName = "Caption";
      this.tlc_Caption.MinWidth = 32;
      this.tlc_Caption.Name = "tlc_Caption";
      this.tlc_Caption.OptionsColumn.AllowEdit = false;
      this.tlc_Caption.OptionsColumn.AllowMove = false;
      this.tlc_Caption.OptionsColumn.AllowMoveToCustomizationForm = false;
      this.tlc_Caption.OptionsColumn.AllowSort = false;
      this.tlc_Caption.Visible = true;
      this.tlc_Caption.VisibleIndex = 0;
      this.tlc_Caption.Width = 137;
      // 
      // tlc_Name
      // 
      this.tlc_Name.Caption = "Name";
      this.tlc_Name.FieldName = "CaptionEn";
      this.tlc_Name.Name = "tlc_Name";
      this.tlc_Name.OptionsColumn.AllowEdit = false;
      this.tlc_Name.OptionsColumn.AllowMove = false;
      this.tlc_Name.OptionsColumn.AllowMoveToCustomizationForm = false;
      this.tlc_Name.OptionsColumn.AllowSort = false;
      this.tlc_Name.Visible = true;
      this.tlc_Name.VisibleIndex = 1;
      // 
      // pc_ButtonPanel
      // 
      this.pc_ButtonPanel.Controls.Add(this.dpd_PresetsButton);
      this.pc_ButtonPanel.Controls.Add(this.sb_OK);
      this.pc_ButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pc_ButtonPanel.Location = new System.Drawing.Point(0, 311);
      this.pc_ButtonPanel.Name = "pc_ButtonPanel";
      this.pc_ButtonPanel.Size = new System.Drawing.Size(308, 35);
      this.pc_ButtonPanel.TabIndex = 17;
      // 
      // dpd_PresetsButton
      // 
      this.dpd_PresetsButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.dpd_PresetsButton.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
      this.dpd_PresetsButton.Location = new System.Drawing.Point(84, 5);
      this.dpd_PresetsButton.MenuManager = this.barManager1;
      this.dpd_PresetsButton.Name = "dpd_PresetsButton";
      this.dpd_PresetsButton.Size = new System.Drawing.Size(125, 23);
      this.dpd_PresetsButton.TabIndex = 2;
      this.dpd_PresetsButton.Text = "Presets";
      this.dpd_PresetsButton.Click += new System.EventHandler(this.dpd_PresetsButton_Click);
      // 
      // sb_OK
      // 
      this.sb_OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.sb_OK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.sb_OK.Location = new System.Drawing.Point(215, 6);
      this.sb_OK.Name = "sb_OK";
      this.sb_OK.Size = new System.Drawing.Size(85, 23);
      this.sb_OK.TabIndex = 1;
      this.sb_OK.Text = "Ok";
      this.sb_OK.Click += new EventHandler(this.sb_OK_Click);
      // 
      // barManager1
      // 
      this.barManager1.AllowMoveBarOnToolbar = false;
      this.barManager1.AllowQuickCustomization = false;
      this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
      this.barManager1.DockControls.Add(this.barDockControl1);
      this.barManager1.DockControls.Add(this.barDockControl2);
      this.barManager1.DockControls.Add(this.barDockControl3);
      this.barManager1.DockControls.Add(this.barDockControl4);
      this.barManager1.Form = this;
      this.barManager1.Images = this.ic_Images;
      this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbi_Add,
            this.bsi_RemoveAll,
            this.bbi_Cancel,
            this.bbi_SetDefault});
      this.barManager1.MaxItemId = 11;
      this.barManager1.ShowFullMenusAfterDelay = false;
      this.barManager1.ShowShortcutInScreenTips = false;
      // 
      // bar1
      // 
      this.bar1.BarName = "StatusBar";
      this.bar1.DockCol = 0;
      this.bar1.DockRow = 0;
      this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
      this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbi_Add),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsi_RemoveAll)});
      this.bar1.OptionsBar.AllowQuickCustomization = false;
      this.bar1.OptionsBar.DrawDragBorder = false;
      this.bar1.OptionsBar.UseWholeRow = true;
      this.bar1.Text = "StatusBar";
      // 
      // bbi_Add
      // 
      this.bbi_Add.Hint = "Add custom column";
      this.bbi_Add.Id = 1;
      this.bbi_Add.ImageOptions.ImageIndex = 1;
      this.bbi_Add.Name = "bbi_Add";
      this.bbi_Add.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbi_CaptionParameterNameEditor_Invoke);
      // 
      // bsi_RemoveAll
      // 
      this.bsi_RemoveAll.Hint = "Remove";
      this.bsi_RemoveAll.Id = 2;
      this.bsi_RemoveAll.ImageOptions.ImageIndex = 2;
      this.bsi_RemoveAll.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbi_Cancel),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbi_SetDefault)});
      this.bsi_RemoveAll.Name = "bsi_RemoveAll";
      this.bsi_RemoveAll.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
      // 
      // bbi_Cancel
      // 
      this.bbi_Cancel.Caption = "Unselect all";
      this.bbi_Cancel.Id = 3;
      this.bbi_Cancel.Name = "bbi_Cancel";
      this.bbi_Cancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbi_Cancel_ItemClick);
      // 
      // bbi_SetDefault
      // 
      this.bbi_SetDefault.Caption = "Set default";
      this.bbi_SetDefault.Id = 8;
      this.bbi_SetDefault.Name = "bbi_SetDefault";
      this.bbi_SetDefault.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbi_Clear_ItemClick);
      // 
      // barDockControl1
      // 
      this.barDockControl1.CausesValidation = false;
      this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
      this.barDockControl1.Location = new System.Drawing.Point(0, 0);
      this.barDockControl1.Manager = this.barManager1;
      this.barDockControl1.Size = new System.Drawing.Size(308, 24);
      // 
      // barDockControl2
      // 
      this.barDockControl2.CausesValidation = false;
      this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.barDockControl2.Location = new System.Drawing.Point(0, 346);
      this.barDockControl2.Manager = this.barManager1;
      this.barDockControl2.Size = new System.Drawing.Size(308, 0);
      // 
      // barDockControl3
      // 
      this.barDockControl3.CausesValidation = false;
      this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
      this.barDockControl3.Location = new System.Drawing.Point(0, 24);
      this.barDockControl3.Manager = this.barManager1;
      this.barDockControl3.Size = new System.Drawing.Size(0, 322);
      // 
      // barDockControl4
      // 
      this.barDockControl4.CausesValidation = false;
      this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
      this.barDockControl4.Location = new System.Drawing.Point(308, 24);
      this.barDockControl4.Manager = this.barManager1;
      this.barDockControl4.Size = new System.Drawing.Size(0, 322);
      // 
      // ic_Images
      // 
      this.ic_Images.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ic_Images.ImageStream")));
      this.ic_Images.Images.SetKeyName(0, "Change_16x16.png");
      this.ic_Images.Images.SetKeyName(1, "AddRow_16x16.png");
      this.ic_Images.Images.SetKeyName(2, "Delete_16x16.png");
      // 
      // ESColumnsEditForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.CancelButton = this.sb_OK;
      this.ClientSize = new System.Drawing.Size(308, 346);
      this.ControlBox = false;
      this.Controls.Add(this.tl_Columns);
      this.Controls.Add(this.pc_ButtonPanel);
      this.Controls.Add(this.barDockControl3);
      this.Controls.Add(this.barDockControl4);
      this.Controls.Add(this.barDockControl2);
      this.Controls.Add(this.barDockControl1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
      this.IconOptions.ShowIcon = false;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ESColumnsEditForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "Columns";
      this.TopMost = true;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(ESColumnsEditForm_FormClosing);
      this.Load += new System.EventHandler(this.ESColumnsEditForm_Load);
      ((System.ComponentModel.ISupportInitialize)(this.tl_Columns)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pc_ButtonPanel)).EndInit();
      this.pc_ButtonPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ic_Images)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
