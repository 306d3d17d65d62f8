using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using Padding = DevExpress.XtraLayout.Utils.Padding;

namespace AutoGRAPHDashboard
{
    public partial class DashboardPanel
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager;
        private Bar barToolbar;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarLinkContainerItem barNavigatorHeader;
        private BarButtonItem barAddStateIndicator;
        private BarButtonItem barApply;
        private BarButtonItem barRestore;
        private BarEditItem barBackColor;
        private RepositoryItemColorPickEdit editBackColor;
        private SaveFileDialog saveFileDialog;
        private OpenFileDialog openFileDialog;
        private RepositoryItemTextEdit repositoryItemTextEdit;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private BarListItem barListItem;
        private BarCheckItem barMainLayout;
        private BarButtonItem barSaveLayout;
        private BarButtonItem barLoadLayout;
        private PopupMenu popupMenu;
        private BarButtonItem barCloseToolbar;
        private BarButtonItem barRemoveSelectedLayout;
        private BarButtonItem barAddEmptySpace;
        private BarButtonItem barClearLayout;
        private BarCheckItem barShowCustomization;
        private BarButtonItem barAddGauge;
        private BarSubItem barSubItem1;
        private BarCheckItem barSelectedElementsStretch;
        private BarCheckItem barSelectedElementsNoStretch;
        private BarCheckItem barSelectedElementsWidthStretch;
        private BarCheckItem barSelectedElementsHeightStretch;
        private BarButtonItem barAddLabel;
        private BarStaticItem barDockInfo;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControl layoutControl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(DashboardPanel));
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barMainLayout = new DevExpress.XtraBars.BarCheckItem();
            this.barSaveLayout = new DevExpress.XtraBars.BarButtonItem();
            this.barLoadLayout = new DevExpress.XtraBars.BarButtonItem();
            this.barRemoveSelectedLayout = new DevExpress.XtraBars.BarButtonItem();
            this.barClearLayout = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barSelectedElementsStretch = new DevExpress.XtraBars.BarCheckItem();
            this.barSelectedElementsNoStretch = new DevExpress.XtraBars.BarCheckItem();
            this.barSelectedElementsWidthStretch = new DevExpress.XtraBars.BarCheckItem();
            this.barSelectedElementsHeightStretch = new DevExpress.XtraBars.BarCheckItem();
            this.barToolbar = new DevExpress.XtraBars.Bar();
            this.barNavigatorHeader = new DevExpress.XtraBars.BarLinkContainerItem();
            this.barAddGauge = new DevExpress.XtraBars.BarButtonItem();
            this.barAddStateIndicator = new DevExpress.XtraBars.BarButtonItem();
            this.barAddLabel = new DevExpress.XtraBars.BarButtonItem();
            this.barAddEmptySpace = new DevExpress.XtraBars.BarButtonItem();
            this.barShowCustomization = new DevExpress.XtraBars.BarCheckItem();
            this.barApply = new DevExpress.XtraBars.BarButtonItem();
            this.barRestore = new DevExpress.XtraBars.BarButtonItem();
            this.barBackColor = new DevExpress.XtraBars.BarEditItem();
            this.editBackColor = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
            this.barListItem = new DevExpress.XtraBars.BarListItem();
            this.barCloseToolbar = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.repositoryItemTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.barDockInfo = new DevExpress.XtraBars.BarStaticItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editBackColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 31);
            this.layoutControl.Name = "layoutControl1";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize =
                new System.Drawing.Rectangle(895, 222, 250, 350);
            this.layoutControl.OptionsSerialization.RestoreAppearanceItemCaption = true;
            this.layoutControl.OptionsView.AutoSizeInLayoutControl =
                DevExpress.XtraLayout.AutoSizeModes.None;
            this.layoutControl.OptionsView.ItemBorderColor = System.Drawing.Color.Transparent;
            this.barManager.SetPopupContextMenu(this.layoutControl, this.popupMenu);
            this.layoutControl.Root = this.layoutControlGroup1;
            this.layoutControl.Size = new System.Drawing.Size(844, 601);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.ItemSelectionChanged +=
                new System.EventHandler(this.layoutControl_ItemSelectionChanged);
            this.layoutControl.ItemRemoved +=
                new System.EventHandler(this.layoutControl_ItemRemoved);
            this.layoutControl.ShowCustomization +=
                new System.EventHandler(this.layoutControl_ShowCustomization);
            this.layoutControl.HideCustomization +=
                new System.EventHandler(this.CustomizationForm_FormClosed);
            this.layoutControl.SizeChanged +=
                new System.EventHandler(this.layoutControl1_SizeChanged);
            this.layoutControl.MouseDown +=
                new System.Windows.Forms.MouseEventHandler(this.dashboardControl_MouseDown);
            this.layoutControl.PreviewKeyDown +=
                new System.Windows.Forms.PreviewKeyDownEventHandler(this.dashboardControl_PreviewKeyDown);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = Constants.Dashboard;
            this.layoutControlGroup1.DefaultLayoutType = DevExpress.XtraLayout.Utils.LayoutType.Horizontal;
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = Constants.Dashboard;
            this.layoutControlGroup1.Padding = new Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(844, 601);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowMoveBarOnToolbar = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[]
                                         {
                                             this.barToolbar
                                         });
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[]
                                          {
                                              this.barNavigatorHeader,
                                              this.barAddStateIndicator,
                                              this.barApply,
                                              this.barRestore,
                                              this.barBackColor,
                                              this.barListItem,
                                              this.barMainLayout,
                                              this.barSaveLayout,
                                              this.barLoadLayout,
                                              this.barCloseToolbar,
                                              this.barRemoveSelectedLayout,
                                              this.barAddEmptySpace,
                                              this.barClearLayout,
                                              this.barShowCustomization,
                                              this.barAddGauge,
                                              this.barSubItem1,
                                              this.barSelectedElementsStretch,
                                              this.barSelectedElementsNoStretch,
                                              this.barSelectedElementsWidthStretch,
                                              this.barSelectedElementsHeightStretch,
                                              this.barAddLabel,
                                              this.barDockInfo
                                          });
            this.barManager.MaxItemId = 49;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[]
                                               {
                                                   this.editBackColor,
                                                   this.repositoryItemTextEdit,
                                                   this.repositoryItemTextEdit1
                                               });
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
                                                    {
                                                        new DevExpress.XtraBars.LinkPersistInfo(this.barMainLayout),
                                                        new DevExpress.XtraBars.LinkPersistInfo(this.barSaveLayout),
                                                        new DevExpress.XtraBars.LinkPersistInfo(this.barLoadLayout),
                                                        new DevExpress.XtraBars.LinkPersistInfo(this.barRemoveSelectedLayout),
                                                        new DevExpress.XtraBars.LinkPersistInfo(this.barClearLayout),
                                                        new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1)
                                                    });
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = "popupMenu";
            this.popupMenu.BeforePopup +=
                new System.ComponentModel.CancelEventHandler(this.popupMenu_BeforePopup);
            // 
            // barMainLayout
            // 
            this.barMainLayout.Caption = Constants.dasboardSettingsWindow;
            this.barMainLayout.Id      = 24;
            this.barMainLayout.Name    = "barMainLayout";
            this.barMainLayout.CheckedChanged +=
                new DevExpress.XtraBars.ItemClickEventHandler(this.barMainLayout_CheckedChanged);
            // 
            // barSaveLayout
            // 
            this.barSaveLayout.Caption = Constants.dasboardSaveModel;
            this.barSaveLayout.Id      = 25;
            this.barSaveLayout.Name    = "barSaveLayout";
            this.barSaveLayout.ItemClick +=
                new DevExpress.XtraBars.ItemClickEventHandler(this
                                                             .btnSaveIndependentModuleSettingsToFile_Click);
            // 
            // barLoadLayout
            // 
            this.barLoadLayout.Caption = Constants.dasboardLoadModel;
            this.barLoadLayout.Id      = 26;
            this.barLoadLayout.Name    = "barLoadLayout";
            this.barLoadLayout.ItemClick +=
                new DevExpress.XtraBars.ItemClickEventHandler(this
                                                             .btnLoadIndependentModuleSettingsFromFile_Click);
            // 
            // barRemoveSelectedLayout
            // 
            this.barRemoveSelectedLayout.Caption = Constants.dasboardHideCustomization;
            this.barRemoveSelectedLayout.Id      = 28;
            this.barRemoveSelectedLayout.Name    = "barRemoveSelectedLayout";
            this.barRemoveSelectedLayout.ItemClick +=
                new DevExpress.XtraBars.ItemClickEventHandler(this.barRemoveSelectedLayout_ItemClick);
            // 
            // barClearLayout
            // 
            this.barClearLayout.Caption = Constants.dasboardClearLayout;
            this.barClearLayout.Id      = 30;
            this.barClearLayout.Name    = "barClearLayout";
            this.barClearLayout.ItemClick +=
                new DevExpress.XtraBars.ItemClickEventHandler(this.barClearLayout_ItemClick);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = Constants.dasboardStretchElementsSubMenu;
            this.barSubItem1.Id      = 36;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
                                                      {
                                                          new LinkPersistInfo(this.barSelectedElementsStretch),
                                                          new LinkPersistInfo(this.barSelectedElementsNoStretch),
                                                          new LinkPersistInfo(this.barSelectedElementsWidthStretch),
                                                          new LinkPersistInfo(this.barSelectedElementsHeightStretch)
                                                      });
            this.barSubItem1.Name = "barSubItem1";
            this.barSubItem1.Popup +=
                new System.EventHandler(this.popupMenu_Popup);
            // 
            // barSelectedElementsStretch
            // 
            this.barSelectedElementsStretch.Caption = Constants.dasboardSelectedElementsStretch;
            this.barSelectedElementsStretch.Id      = 42;
            this.barSelectedElementsStretch.Name    = "barSelectedElementsStretch";
            this.barSelectedElementsStretch.ItemClick +=
                new DevExpress.XtraBars.ItemClickEventHandler(this
                                                             .barSelectedElementsStretch_ItemClick);
            // 
            // barSelectedElementsNoStretch
            // 
            this.barSelectedElementsNoStretch.Caption = Constants.dasboardSelectedElementsWidthStretch;
            this.barSelectedElementsNoStretch.Id      = 43;
            this.barSelectedElementsNoStretch.Name    = "barSelectedElementsNoStretch";
            this.barSelectedElementsNoStretch.ItemClick +=
                new DevExpress.XtraBars.ItemClickEventHandler(this
                                                             .barSelectedElementsNoStretch_ItemClick);
            // 
            // barSelectedElementsWidthStretch
            // 
            this.barSelectedElementsWidthStretch.Caption = Constants.dasboardSelectedElementsHeightStretch;
            this.barSelectedElementsWidthStretch.Id      = 44;
            this.barSelectedElementsWidthStretch.Name    = "barSelectedElementsWidthStretch";
            this.barSelectedElementsWidthStretch.ItemClick +=
                new DevExpress.XtraBars.ItemClickEventHandler(this
                                                             .barSelectedElementsWidthStretch_ItemClick);
            // 
            // barSelectedElementsHeightStretch
            // 
            this.barSelectedElementsHeightStretch.Caption = Constants.dasboardSelectedElementsNoStretch;
            this.barSelectedElementsHeightStretch.Id      = 45;
            this.barSelectedElementsHeightStretch.Name    = "barSelectedElementsHeightStretch";
            this.barSelectedElementsHeightStretch.ItemClick +=
                new DevExpress.XtraBars.ItemClickEventHandler(this
                                                             .barSelectedElementsHeightStretch_ItemClick);
            // 
            // barToolbar
            // 
            this.barToolbar.BarName = "Tools";
            this.barToolbar.DockCol = 0;
            this.barToolbar.DockRow = 0;
            this.barToolbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barToolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
                                                     {
                                                         new DevExpress.XtraBars.LinkPersistInfo(this.barNavigatorHeader),
                                                         new DevExpress.XtraBars.LinkPersistInfo(this.barShowCustomization),
                                                         new DevExpress.XtraBars.LinkPersistInfo(this.barApply, true),
                                                         new DevExpress.XtraBars.LinkPersistInfo(this.barRestore),
                                                         new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle,
                                                                                                 this.barBackColor, "",
                                                                                                 true, true, true, 0, null,
                                                                                                 DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
                                                         new DevExpress.XtraBars.LinkPersistInfo(this.barListItem),
                                                         new DevExpress.XtraBars.LinkPersistInfo(this.barDockInfo),
                                                         new DevExpress.XtraBars.LinkPersistInfo(this.barCloseToolbar)
                                                     });
            this.barToolbar.OptionsBar.AllowQuickCustomization = false;
            this.barToolbar.OptionsBar.DisableCustomization = true;
            this.barToolbar.OptionsBar.DrawDragBorder       = false;
            this.barToolbar.OptionsBar.UseWholeRow          = true;
            this.barToolbar.Text = "Tools";
            this.barToolbar.Visible = false;
            this.barToolbar.VisibleChanged +=
                new System.EventHandler(this.barToolbar_VisibleChanged);
            // 
            // barNavigatorHeader
            // 
            this.barNavigatorHeader.Caption = Constants.dasboardLayoutItems;
            this.barNavigatorHeader.Id      = 3;
            this.barNavigatorHeader.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
                                                             {
                                                                 new DevExpress.XtraBars.LinkPersistInfo(this.barAddGauge),
                                                                 new DevExpress.XtraBars.LinkPersistInfo(this.barAddStateIndicator),
                                                                 new DevExpress.XtraBars.LinkPersistInfo(this.barAddLabel),
                                                                 new DevExpress.XtraBars.LinkPersistInfo(this.barAddEmptySpace)
                                                             });
            this.barNavigatorHeader.Name = "barNavigatorHeader";
            // 
            // barAddGauge
            // 
            this.barAddGauge.Caption = Constants.Gauge;
            this.barAddGauge.Id      = 35;
            this.barAddGauge.Name    = "barAddGauge";
            this.barAddGauge.ItemClick +=
                new DevExpress.XtraBars.ItemClickEventHandler(this.groupAddLayoutClick);
            // 
            // barAddStateIndicator
            // 
            this.barAddStateIndicator.Caption = Constants.dasboardAdd;
            this.barAddStateIndicator.Id      = 7;
            this.barAddStateIndicator.Name    = "barAddStateIndicator";
            this.barAddStateIndicator.ItemClick +=
                new DevExpress.XtraBars.ItemClickEventHandler(this.groupStateClick);
            // 
            // barAddLabel
            // 
            this.barAddLabel.Caption = Constants.Label;
            this.barAddLabel.Id      = 46;
            this.barAddLabel.Name    = "barAddLabel";
            this.barAddLabel.ItemClick +=
                new DevExpress.XtraBars.ItemClickEventHandler(this.g_customLabel_Click);
            // 
            // barAddEmptySpace
            // 
            this.barAddEmptySpace.Caption = Constants.dasboardLabelAdd;
            this.barAddEmptySpace.Id      = 29;
            this.barAddEmptySpace.Name    = "barAddEmptySpace";
            this.barAddEmptySpace.ItemClick +=
                new DevExpress.XtraBars.ItemClickEventHandler(this.g_emptySpace_Click);
            // 
            // barShowCustomization
            // 
            this.barShowCustomization.Caption = Constants.dasboardMainLayout;
            this.barShowCustomization.Id      = 32;
            this.barShowCustomization.Name    = "barShowCustomization";
            this.barShowCustomization.CheckedChanged +=
                new DevExpress.XtraBars.ItemClickEventHandler(this.barShowCustomization_ItemClick);
            // 
            // barApply
            // 
            this.barApply.Caption = Constants.dasboardDock;
            this.barApply.Id      = 12;
            this.barApply.Name    = "barApply";
            this.barApply.ItemClick +=
                new DevExpress.XtraBars.ItemClickEventHandler(this
                                                             .btnSaveIndependentModuleSettings_Click);
            // 
            // barRestore
            // 
            this.barRestore.Caption = Constants.dasboardUpdate;
            this.barRestore.Id      = 13;
            this.barRestore.Name    = "barRestore";
            this.barRestore.ItemClick +=
                new DevExpress.XtraBars.ItemClickEventHandler(this
                                                             .btnLoadIndependentModuleSettings_Click);
            // 
            // barBackColor
            // 
            this.barBackColor.Caption = Constants.dasboardLayoutColor;
            this.barBackColor.Edit    = this.editBackColor;
            this.barBackColor.EditWidth = 55;
            this.barBackColor.Id      = 15;
            this.barBackColor.Name    = "barBackColor";
            // 
            // editBackColor
            // 
            this.editBackColor.AutoHeight = false;
            this.editBackColor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
                                               {
                                                   new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo)
                                               });
            this.editBackColor.Name = "editBackColor";
            this.editBackColor.ColorChanged +=
                new System.EventHandler(this.colorPickEdit_ColorChanged);
            // 
            // barListItem
            // 
            this.barListItem.Caption = Constants.dasboardPattern;
            this.barListItem.Id      = 23;
            this.barListItem.Name    = "barListItem";
            this.barListItem.ShowChecks = true;
            this.barListItem.ListItemClick +=
                new DevExpress.XtraBars.ListItemClickEventHandler(this.barListItem_SelectedChange);
            // 
            // barCloseToolbar
            // 
            this.barCloseToolbar.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barCloseToolbar.Glyph = ((System.Drawing.Image)(resources.GetObject("barCloseToolbar.Glyph")));
            this.barCloseToolbar.Id = 27;
            this.barCloseToolbar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barCloseToolbar.LargeGlyph")));
            this.barCloseToolbar.Name = "barCloseToolbar";
            this.barCloseToolbar.ItemClick +=
                new DevExpress.XtraBars.ItemClickEventHandler(this.barCloseToolbar_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock             = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location         = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size             = new System.Drawing.Size(844, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock             = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location         = new System.Drawing.Point(0, 632);
            this.barDockControlBottom.Size             = new System.Drawing.Size(844, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock             = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location         = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size             = new System.Drawing.Size(0, 601);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock             = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location         = new System.Drawing.Point(844, 31);
            this.barDockControlRight.Size             = new System.Drawing.Size(0, 601);
            // 
            // repositoryItemTextEdit
            // 
            this.repositoryItemTextEdit.AutoHeight = false;
            this.repositoryItemTextEdit.Name       = "repositoryItemTextEdit";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name       = "repositoryItemTextEdit1";
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "Dashboard.xml";
            // 
            // barDockInfo
            // 
            this.barDockInfo.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barDockInfo.Id        = 48;
            this.barDockInfo.Name      = "barDockInfo";
            this.barDockInfo.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // DashboardPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "DashboardPanel";
            this.Size = new System.Drawing.Size(844, 632);
            this.Text = Constants.DashboardPanel;
            this.Load += new System.EventHandler(this.form_Load);
            this.BackColorChanged += new System.EventHandler(this.barStyleClick);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editBackColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
