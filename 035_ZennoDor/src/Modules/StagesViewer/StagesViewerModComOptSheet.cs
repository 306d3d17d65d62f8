/*
 * Provides an options sheet where colors are chosen for four fixed items and a prompt type is
 * picked from three entries. on_SettingUpdated binds the grid to colorItems and the lookup to
 * colorPrmTypeLookUpEditItems; the grid sorts and groups rows by Group and edits Color as an
 * integer. Two settings events move colors by position between colorItems and the colorMap of a
 * ModComSettings: after settings are applied each item color is written into the map, and before
 * settings are retrieved each item color is read back. Settings of any other type are ignored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using GarraTix;
using ZennoDor.Modules.Common;
using RR = GarraTix.RR_ModStagesViewer;

namespace ZennoDor.Modules.StagesViewer
{
   public class StagesViewerModComOptSheet : ModuleControl, IWebLookups
   {
      private System.ComponentModel.IContainer components;
      private DevExpress.XtraGrid.GridControl gridControl;
      private DevExpress.XtraGrid.Views.Grid.GridView gridView;
      private DevExpress.XtraGrid.Columns.GridColumn Col_Group;
      private DevExpress.XtraGrid.Columns.GridColumn Col_Desc;
      private DevExpress.XtraGrid.Columns.GridColumn Col_Color;
      private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorEdit;
      private TableLayoutPanel layoutPanel;
      private TextEdit textEdit_postfix;
      private LabelControl labelControl2;
      private CheckEdit checkEdit_PromptColor;
      private LookUpEdit lookupEdit_PromptType;

      /// <summary>
      /// Order matters: item i pairs with colorMap[i] in both settings handlers. The first two
      /// items share a group, so they appear under one group row.
      /// </summary>
      [Translatable]
      public ColorItem[] colorItems = new ColorItem[]
      {
         new ColorItem(RR.S_HUM, RR.A_RH), 
         new ColorItem(RR.S_HUM, RR.A_Tdew),
         new ColorItem(RR.C_oCell, RR.C_oCell),
         new ColorItem(RR._2_5V_SRC, RR._2_5V_SRC),
      };

      [Translatable]
      public LookUpEditItem[] colorPrmTypeLookUpEditItems =
         new LookUpEditItem[] {
            new LookUpEditItem(AddValueType.V, RR.PRM_V),
            new LookUpEditItem(AddValueType.EMA, RR.PRM_EMA),
            new LookUpEditItem(AddValueType.Add1, RR.PRM_USR_V),
         };


      public StagesViewerModComOptSheet()
      {
         Boot_InitializeComponent();
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            this.components.Dispose();
         }

         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary> 
      /// Initialize Component
      /// </summary> 
      private void Boot_InitializeComponent()
      {
         this.gridControl = new DevExpress.XtraGrid.GridControl();
         this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
         this.Col_Group = new DevExpress.XtraGrid.Columns.GridColumn();
         this.Col_Desc = new DevExpress.XtraGrid.Columns.GridColumn();
         this.Col_Color = new DevExpress.XtraGrid.Columns.GridColumn();
         this.repositoryItemColorEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
         this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
         this.textEdit_postfix = new DevExpress.XtraEditors.TextEdit();
         this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
         this.checkEdit_PromptColor = new DevExpress.XtraEditors.CheckEdit();
         this.lookupEdit_PromptType = new DevExpress.XtraEditors.LookUpEdit();
         ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit)).BeginInit();
         this.layoutPanel.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.checkEdit_PromptColor.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lookupEdit_PromptType.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.textEdit_postfix.Properties)).BeginInit();
         this.SuspendLayout();
         // 
         // gridControl
         // 
         this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
         this.gridControl.Location = new System.Drawing.Point(0, 0);
         this.gridControl.MainView = this.gridView;
         this.gridControl.Name = "gridControl";
         this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorEdit});
         this.gridControl.Size = new System.Drawing.Size(400, 152);
         this.gridControl.TabIndex = 0;
         this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
         // 
         // gridView
         // 
         this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Col_Group,
            this.Col_Desc,
            this.Col_Color});
         this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
         this.gridView.GridControl = this.gridControl;
         this.gridView.GroupCount = 1;
         this.gridView.GroupFormat = "";
         this.gridView.Name = "gridView";
         this.gridView.OptionsBehavior.AutoExpandAllGroups = true;
         this.gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
         this.gridView.OptionsBehavior.FocusLeaveOnTab = true;
         this.gridView.OptionsCustomization.AllowColumnMoving = false;
         this.gridView.OptionsCustomization.AllowFilter = false;
         this.gridView.OptionsCustomization.AllowGroup = false;
         this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
         this.gridView.OptionsCustomization.AllowSort = false;
         this.gridView.OptionsMenu.EnableColumnMenu = false;
         this.gridView.OptionsMenu.EnableFooterMenu = false;
         this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
         this.gridView.OptionsMenu.ShowAutoFilterRowItem = false;
         this.gridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
         this.gridView.OptionsMenu.ShowGroupSortSummaryItems = false;
         this.gridView.OptionsNavigation.UseOfficePageNavigation = false;
         this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
         this.gridView.OptionsSelection.InvertSelection = true;
         this.gridView.OptionsView.ShowGroupPanel = false;
         this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
         this.gridView.OptionsView.ShowIndicator = false;
         this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
         this.gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.Col_Group, DevExpress.Data.ColumnSortOrder.Ascending)});
         // 
         // Col_Group
         // 
         this.Col_Group.FieldName = "Group";
         this.Col_Group.Name = "Col_Group";
         this.Col_Group.OptionsColumn.AllowEdit = false;
         this.Col_Group.OptionsColumn.AllowMove = false;
         this.Col_Group.Visible = true;
         this.Col_Group.VisibleIndex = 0;
         // 
         // Col_Desc
         // 
         this.Col_Desc.AppearanceHeader.Options.UseTextOptions = true;
         this.Col_Desc.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.Col_Desc.Caption = "Description";
         this.Col_Desc.FieldName = "Description";
         this.Col_Desc.Name = "Col_Desc";
         this.Col_Desc.OptionsColumn.AllowEdit = false;
         this.Col_Desc.OptionsColumn.AllowMove = false;
         this.Col_Desc.Visible = true;
         this.Col_Desc.VisibleIndex = 0;
         this.Col_Desc.Width = 278;
         // 
         // Col_Color
         // 
         this.Col_Color.AppearanceHeader.Options.UseTextOptions = true;
         this.Col_Color.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.Col_Color.Caption = "Color";
         this.Col_Color.ColumnEdit = this.repositoryItemColorEdit;
         this.Col_Color.FieldName = "Color";
         this.Col_Color.Name = "Col_Color";
         this.Col_Color.OptionsColumn.AllowMove = false;
         this.Col_Color.OptionsColumn.FixedWidth = true;
         this.Col_Color.Visible = true;
         this.Col_Color.VisibleIndex = 1;
         this.Col_Color.Width = 120;
         // 
         // repositoryItemColorEdit
         // 
         this.repositoryItemColorEdit.AutoHeight = false;
         this.repositoryItemColorEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.repositoryItemColorEdit.Name = "";
         this.repositoryItemColorEdit.StoreColorAsInteger = true;
         // 
         // layoutPanel
         // 
         this.layoutPanel.ColumnCount = 3;
         this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
         this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
         this.layoutPanel.Controls.Add(this.checkEdit_PromptColor, 0, 1);
         this.layoutPanel.Controls.Add(this.lookupEdit_PromptType, 2, 0);
         this.layoutPanel.Controls.Add(this.textEdit_postfix, 1, 0);
         this.layoutPanel.Controls.Add(this.labelControl2, 0, 0);
         this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.layoutPanel.Location = new System.Drawing.Point(0, 152);
         this.layoutPanel.Name = "layoutPanel";
         this.layoutPanel.RowCount = 2;
         this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
         this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.layoutPanel.Size = new System.Drawing.Size(400, 48);
         this.layoutPanel.TabIndex = 1;
         // 
         // textEdit_postfix
         // 
         this.textEdit_postfix.DataBindings.Add(new System.Windows.Forms.Binding("", this.bs, "", true));
         this.textEdit_postfix.Dock = System.Windows.Forms.DockStyle.Top;
         this.textEdit_postfix.Location = new System.Drawing.Point(184, 4);
         this.textEdit_postfix.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
         this.textEdit_postfix.Name = "textEdit_postfix";
         this.textEdit_postfix.Size = new System.Drawing.Size(140, 20);
         this.textEdit_postfix.TabIndex = 1;
         // 
         // labelControl2
         // 
         this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
         this.labelControl2.Dock = System.Windows.Forms.DockStyle.Top;
         this.labelControl2.Location = new System.Drawing.Point(0, 4);
         this.labelControl2.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
         this.labelControl2.Name = "labelControl2";
         this.labelControl2.Size = new System.Drawing.Size(184, 20);
         this.labelControl2.TabIndex = 0;
         this.labelControl2.Text = "Postfix for color description";
         // 
         // checkEdit_PromptColor
         // 
         this.layoutPanel.SetColumnSpan(this.checkEdit_PromptColor, 3);
         this.checkEdit_PromptColor.DataBindings.Add(new System.Windows.Forms.Binding("", this.bs, "", true));
         this.checkEdit_PromptColor.Dock = System.Windows.Forms.DockStyle.Top;
         this.checkEdit_PromptColor.Location = new System.Drawing.Point(0, 28);
         this.checkEdit_PromptColor.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
         this.checkEdit_PromptColor.Name = "checkEdit_PromptColor";
         this.checkEdit_PromptColor.Properties.Caption = "";
         this.checkEdit_PromptColor.Size = new System.Drawing.Size(400, 19);
         this.checkEdit_PromptColor.TabIndex = 3;
         // 
         // lookupEdit_PromptType
         // 
         this.lookupEdit_PromptType.DataBindings.Add(new System.Windows.Forms.Binding("", this.bs, "", true));
         this.lookupEdit_PromptType.Dock = System.Windows.Forms.DockStyle.Top;
         this.lookupEdit_PromptType.Location = new System.Drawing.Point(328, 4);
         this.lookupEdit_PromptType.Margin = new System.Windows.Forms.Padding(4, 4, 0, 0);
         this.lookupEdit_PromptType.Name = "lookupEdit_PromptType";
         this.lookupEdit_PromptType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.lookupEdit_PromptType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "DUMMY")});
         this.lookupEdit_PromptType.Properties.DisplayMember = "Value";
         this.lookupEdit_PromptType.Properties.NullText = "";
         this.lookupEdit_PromptType.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
         this.lookupEdit_PromptType.Properties.ShowFooter = false;
         this.lookupEdit_PromptType.Properties.ShowHeader = false;
         this.lookupEdit_PromptType.Properties.ValueMember = "";
         this.lookupEdit_PromptType.Size = new System.Drawing.Size(72, 20);
         this.lookupEdit_PromptType.TabIndex = 2;
         // 
         // StagesViewerModComOptSheet
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.Controls.Add(this.gridControl);
         this.Controls.Add(this.layoutPanel);
         this.Name = "StagesViewerModComOptSheet";
         this.Size = new System.Drawing.Size(400, 200);
         this.Text = "";
         this.OnAfterApplySettings += new GarraTix.ControlSettingsEventHandler(this.OnAppliedSettings);
         this.OnBeforeRetrieveSettings += new GarraTix.ControlSettingsEventHandler(this.OnStoreSettings);
         this.OnSettingUpdated += new System.EventHandler(this.on_SettingUpdated);
         ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit)).EndInit();
         this.layoutPanel.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.checkEdit_PromptColor.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lookupEdit_PromptType.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.textEdit_postfix.Properties)).EndInit();
         this.ResumeLayout(false);
      }
      #endregion Windows Form Designer generated code

      // Set form field data from user setting
      private void on_SettingUpdated(object sender, EventArgs e)
      {
         lookupEdit_PromptType.Properties.DataSource = colorPrmTypeLookUpEditItems;
         // Sets the drop-down height to the item count, three rows here, so every entry shows
         // without scrolling.
         lookupEdit_PromptType.Properties.DropDownRows = colorPrmTypeLookUpEditItems.Length;
         gridControl.DataSource = colorItems;
      }

      private void OnAppliedSettings(object sender, ControlSettingsEventArgs e)
      {
         ModComSettings settings = e.Settings as ModComSettings;
         if (settings == null) return;
         // i advances in step with colorItems, so items 0 to 3 fill entries 0 to 3.
         int i = 0;
         foreach (ColorItem item in colorItems)
         {
            settings.colorMap[i++] = item.Color;
         }
      }

      private void OnStoreSettings(object sender, ControlSettingsEventArgs e)
      {
         ModComSettings settings = e.Settings as ModComSettings;
         if (settings == null) return;
         int i = 0;
         foreach (ColorItem item in colorItems)
         {
            // Overwrites each item's color from the map entry at the same position.
            item.Color = settings.colorMap[i++];
         }
      }
   }

   public sealed class ColorItem
   {
      string group;
      string description;
      int color;

      public ColorItem(string Group, string Description)
      {
         this.Group = Group;
         this.Description = Description;
      }

      [Translatable]
      public string Group { get => group; set => group = value; }
      [Translatable]
      public string Description { get => description; set => description = value; }
      /// <summary>
      /// Holds the color as an integer, matching the grid editor's StoreColorAsInteger setting.
      /// </summary>
      public int Color { get => color; set => color = value; }
   }
}
