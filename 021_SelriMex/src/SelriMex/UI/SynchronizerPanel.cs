/*
 * Shows a log of synchronization messages in a grid, with a bottom toolbar holding sync, cancel,
 * clear-log, a progress bar and an errors-only toggle. The host sets PrimaryAction and
 * cancelClicked, which the sync and cancel buttons invoke. It then calls ApplyBusyState to switch
 * button states and ReloadMessages to append lines and set the percentage. The grid binds directly
 * to gridData, so each change to that list is followed by RefreshDataSource. Grid events choose
 * the time cell's editor, tint it by message color, and hide yellow rows while errors-only is
 * checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelriMex;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;

namespace SelriMex.UI
{
    public partial class SynchronizerPanel : GarraTix.UI.ModuleControl
    {
        internal Action PrimaryAction;
        internal Action cancelClicked;

        private System.ComponentModel.IContainer components;
        private BarManager barManager;
        private Bar barTools;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarEditItem dePercent;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar riProgressBar;
        private BarButtonItem beCancel;
        private DevExpress.XtraGrid.GridControl gcData;
        private GridView gvData;
        private BarButtonItem beSync;
        private DevExpress.XtraGrid.Columns.GridColumn gcTime;
        private DevExpress.XtraGrid.Columns.GridColumn gcMessage;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit riTimeEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit riMemoEdit;
        private BarButtonItem beClearLog;
        private BarCheckItem ceErrorsOnly;

        /// <summary>
        /// The list is changed in place and never replaced, so the binding made in the constructor
        /// stays valid.
        /// </summary>
        private List<SyncMessage> gridData = new List<SyncMessage>();
        private readonly DevExpress.XtraEditors.Repository.RepositoryItem riIgnore = new DevExpress.XtraEditors.Repository.RepositoryItem();

        public SynchronizerPanel()
        {
            InitializeComponent();
            gcData.DataSource = gridData;
        }

        /// <summary>
        /// True resets progress to 0 and shows it; cancel is enabled only while busy and sync only
        /// while idle.
        /// </summary>
        internal void ApplyBusyState(bool isBusy)
        {
            if (isBusy)
            {
                dePercent.EditValue = 0;
            }
            dePercent.Visibility = isBusy ? BarItemVisibility.Always : BarItemVisibility.Never;
            beCancel.Enabled = isBusy;
            beSync.Enabled = !isBusy;
            gcData.Cursor = isBusy ? Cursors.AppStarting : Cursors.Default;
        }

        /// <summary>
        /// Each line becomes one row stamped with the same time and the text's color; null or empty
        /// Lines only updates the progress value.
        /// </summary>
        internal void ReloadMessages(int percent, ColoredText text)
        {
            if (text.Lines != null && text.Lines.Any())
            {
                var time = DateTime.Now;
                gridData.AddRange(text.Lines.Select(x => new SyncMessage(time, x, text.Color)));
                // Trims the oldest rows to keep 5000, e.g. 10003 rows gives an offset of 5003 and
                // leaves 5000.
                if (gridData.Count > 10000)
                {
                    var offset = gridData.Count - 5000;
                    if (offset > 0)
                    {
                        gridData.RemoveRange(0, offset);
                    }
                }
                gcData.RefreshDataSource();
                // Focus moves to the newest row only when no cell editor is open.
                if (!gvData.IsEditing)
                {
                    gvData.MoveLastVisible();
                }

                beClearLog.Enabled = true;
            }
            dePercent.EditValue = percent;
            dePercent.Refresh();
        }

        private void beSync_ItemClick(object sender, ItemClickEventArgs e)
        {
            PrimaryAction?.Invoke();
        }

        private void beCancel_ItemClick(object sender, ItemClickEventArgs e)
        {
            cancelClicked?.Invoke();
        }

        private void beClearLog_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The clear button stays disabled until ReloadMessages adds lines again.
            gridData.Clear();
            gcData.RefreshDataSource();
            beClearLog.Enabled = false;
        }

        private void gvData_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column != gcTime)
            {
                return;
            }

            var model = ((GridView) sender).GetRow(e.RowHandle) as SyncMessage;
            // Rows with null or empty message get the bare riIgnore item instead of the time
            // editor.
            e.RepositoryItem = model != null && !string.IsNullOrEmpty(model.message) ? riTimeEdit : riIgnore;
        }

        private void gvData_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column != gcTime)
            {
                return;
            }

            var model = ((GridView) sender).GetRow(e.RowHandle) as SyncMessage;
            // Rows with the default Color get no tint; others get the message color at alpha 50 of
            // 255.
            if (model == null || model.color == default(System.Drawing.Color))
            {
                return;
            }
            e.Appearance.BackColor = System.Drawing.Color.FromArgb(50, model.color);
            e.Appearance.BackColor2 = System.Drawing.Color.Transparent;
        }

        private void ceErrorsOnly_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Refreshing re-runs CustomRowFilter for every row, so the toggle takes effect at
            // once.
            gcData.RefreshDataSource();
        }

        private void gvData_CustomRowFilter(object sender, DevExpress.XtraGrid.Views.Base.RowFilterEventArgs e)
        {
            var isEnabled = ceErrorsOnly.Checked;
            if (!isEnabled)
            {
                return;
            }

            var row = ((GridView)sender).GetRow(e.ListSourceRow) as SyncMessage;
            // Only rows whose color is exactly Yellow are hidden; other rows keep default
            // visibility because Handled stays false.
            if (row != null && row.color == System.Drawing.Color.Yellow)
            {
                e.Visible = false;
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Progress starts hidden and cancel and clear start disabled, matching the idle state. The
        /// grid is read-only with sorting and filtering off, so rows stay in insertion order, and
        /// RowAutoHeight with the memo editor lets long messages wrap.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SynchronizerPanel));
            this.barManager = new BarManager(this.components);
            this.barTools = new Bar();
            this.beSync = new BarButtonItem();
            this.beCancel = new BarButtonItem();
            this.beClearLog = new BarButtonItem();
            this.dePercent = new BarEditItem();
            this.riProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.ceErrorsOnly = new BarCheckItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.gcData = new DevExpress.XtraGrid.GridControl();
            this.gvData = new GridView();
            this.gcTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riTimeEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            this.gcMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riMemoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riTimeEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riMemoEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new Bar[] {
            this.barTools});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new BarItem[] {
            this.beSync,
            this.beCancel,
            this.beClearLog,
            this.dePercent,
            this.ceErrorsOnly});
            this.barManager.MaxItemId = 18;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riProgressBar});
            // 
            // barTools
            // 
            this.barTools.BarName = StringTable.GetString(31770);
            this.barTools.DockCol = 0;
            this.barTools.DockRow = 0;
            this.barTools.DockStyle = BarDockStyle.Bottom;
            this.barTools.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.beSync),
            new LinkPersistInfo(this.beCancel),
            new LinkPersistInfo(this.beClearLog, true),
            new LinkPersistInfo(this.dePercent),
            new LinkPersistInfo(this.ceErrorsOnly, true)});
            this.barTools.OptionsBar.AllowQuickCustomization = false;
            this.barTools.OptionsBar.DisableClose = true;
            this.barTools.OptionsBar.DisableCustomization = true;
            this.barTools.OptionsBar.DrawDragBorder = false;
            this.barTools.OptionsBar.UseWholeRow = true;
            this.barTools.Text = StringTable.GetString(31770);
            // 
            // beSync
            // 
            this.beSync.Caption = StringTable.GetString(32118);
            this.beSync.Hint = StringTable.GetString(32012);
            this.beSync.Id = 12;
            this.beSync.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString(32026))));
            this.beSync.Name = StringTable.GetString(32059);
            this.beSync.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.beSync.ItemClick += new ItemClickEventHandler(this.beSync_ItemClick);
            // 
            // beCancel
            // 
            this.beCancel.Caption = StringTable.GetString(32207);
            this.beCancel.Enabled = false;
            this.beCancel.Hint = StringTable.GetString(31910);
            this.beCancel.Id = 11;
            this.beCancel.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString(32077))));
            this.beCancel.Name = StringTable.GetString(32083);
            this.beCancel.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.beCancel.ItemClick += new ItemClickEventHandler(this.beCancel_ItemClick);
            // 
            // beClearLog
            // 
            this.beClearLog.Caption = StringTable.GetString(32100);
            this.beClearLog.Enabled = false;
            this.beClearLog.Hint = StringTable.GetString(31968);
            this.beClearLog.Id = 17;
            this.beClearLog.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString(31885))));
            this.beClearLog.Name = StringTable.GetString(31890);
            this.beClearLog.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.beClearLog.ItemClick += new ItemClickEventHandler(this.beClearLog_ItemClick);
            // 
            // dePercent
            // 
            this.dePercent.Alignment = BarItemLinkAlignment.Right;
            this.dePercent.Edit = this.riProgressBar;
            this.dePercent.EditValue = 0;
            this.dePercent.EditWidth = 99;
            this.dePercent.Id = 8;
            this.dePercent.Name = StringTable.GetString(32249);
            this.dePercent.Visibility = BarItemVisibility.Never;
            // 
            // riProgressBar
            // 
            this.riProgressBar.Name = StringTable.GetString(32133);
            this.riProgressBar.ShowTitle = true;
            // 
            // ceErrorsOnly
            // 
            this.ceErrorsOnly.Alignment = BarItemLinkAlignment.Right;
            this.ceErrorsOnly.Caption = StringTable.GetString(31788);
            this.ceErrorsOnly.Hint = StringTable.GetString(31783);
            this.ceErrorsOnly.Id = 16;
            this.ceErrorsOnly.Name = StringTable.GetString(31949);
            this.ceErrorsOnly.CheckedChanged += new ItemClickEventHandler(this.ceErrorsOnly_CheckedChanged);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(536, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 163);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(536, 24);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 163);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(536, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 163);
            // 
            // gcData
            // 
            this.gcData.Dock = DockStyle.Fill;
            this.gcData.Location = new System.Drawing.Point(0, 0);
            this.gcData.MainView = this.gvData;
            this.gcData.MenuManager = this.barManager;
            this.gcData.Name = StringTable.GetString(32098);
            this.gcData.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riTimeEdit,
            this.riMemoEdit});
            this.gcData.Size = new System.Drawing.Size(536, 163);
            this.gcData.TabIndex = 19;
            this.gcData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvData});
            // 
            // gvData
            // 
            this.gvData.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvData.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcTime,
            this.gcMessage});
            this.gvData.FocusRectStyle = DrawFocusRectStyle.None;
            this.gvData.GridControl = this.gcData;
            this.gvData.Name = StringTable.GetString(32171);
            this.gvData.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
            this.gvData.OptionsBehavior.FocusLeaveOnTab = true;
            this.gvData.OptionsBehavior.ReadOnly = true;
            this.gvData.OptionsCustomization.AllowColumnMoving = false;
            this.gvData.OptionsCustomization.AllowFilter = false;
            this.gvData.OptionsCustomization.AllowGroup = false;
            this.gvData.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvData.OptionsCustomization.AllowSort = false;
            this.gvData.OptionsMenu.EnableColumnMenu = false;
            this.gvData.OptionsMenu.EnableFooterMenu = false;
            this.gvData.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvData.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gvData.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gvData.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gvData.OptionsNavigation.UseTabKey = false;
            this.gvData.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvData.OptionsSelection.MultiSelect = true;
            this.gvData.OptionsView.RowAutoHeight = true;
            this.gvData.OptionsView.ShowGroupPanel = false;
            this.gvData.OptionsView.ShowIndicator = false;
            this.gvData.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this.gvData.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvData_CustomDrawCell);
            this.gvData.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.gvData_CustomRowCellEdit);
            this.gvData.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.gvData_CustomRowFilter);
            // 
            // gcTime
            // 
            this.gcTime.AppearanceCell.Options.UseTextOptions = true;
            this.gcTime.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            this.gcTime.AppearanceHeader.Options.UseTextOptions = true;
            this.gcTime.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gcTime.Caption = StringTable.GetString(32162);
            this.gcTime.ColumnEdit = this.riTimeEdit;
            this.gcTime.FieldName = StringTable.GetString(32185);
            this.gcTime.Name = StringTable.GetString(32180);
            this.gcTime.OptionsColumn.AllowMove = false;
            this.gcTime.OptionsColumn.AllowSize = false;
            this.gcTime.OptionsColumn.FixedWidth = true;
            this.gcTime.Visible = true;
            this.gcTime.VisibleIndex = 0;
            this.gcTime.Width = 60;
            // 
            // riTimeEdit
            // 
            this.riTimeEdit.AutoHeight = false;
            this.riTimeEdit.Name = StringTable.GetString(32202);
            // 
            // gcMessage
            // 
            this.gcMessage.AppearanceHeader.Options.UseTextOptions = true;
            this.gcMessage.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gcMessage.Caption = StringTable.GetString(16969);
            this.gcMessage.ColumnEdit = this.riMemoEdit;
            this.gcMessage.FieldName = StringTable.GetString(16961);
            this.gcMessage.Name = StringTable.GetString(16985);
            this.gcMessage.OptionsColumn.AllowMove = false;
            this.gcMessage.Visible = true;
            this.gcMessage.VisibleIndex = 1;
            this.gcMessage.Width = 476;
            // 
            // riMemoEdit
            // 
            this.riMemoEdit.Name = StringTable.GetString(32209);
            this.riMemoEdit.ScrollBars = ScrollBars.None;
            // 
            // SynchronizerPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.gcData);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = StringTable.GetString(31939);
            this.Size = new System.Drawing.Size(536, 187);
            this.Text = StringTable.GetString(31981);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riTimeEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riMemoEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
