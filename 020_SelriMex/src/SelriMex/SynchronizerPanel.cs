/*
 * A DevExpress panel that shows a log of timestamped, coloured synchronization messages, with
 * Start, Stop and Clear buttons, a progress bar and a Warnings toggle. Start and Stop clicks call
 * the startSync and stopSync delegates, which the owner assigns. The owner drives the panel by
 * calling updateState to switch between busy and idle, and reportProgress to add messages and set
 * the percentage. The message list is the grid's data source and is trimmed when it grows large.
 * Rows with a yellow colour are filtered out unless Warnings is checked.
 */
using System;
using GarraTix;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace SelriMex {
    public class SynchronizerPanel : ModuleControl {
        /// <summary>
        /// Called by the Start button; if it is null, the click does nothing.
        /// </summary>
        internal Action startSync;
        internal Action stopSync;

        private System.ComponentModel.IContainer components;
        private BarManager barManager;
        private Bar operationBar;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarEditItem timeLeftProgressBar;
        private RepositoryItemProgressBar repositoryTimeLeftProgressBar;
        private BarButtonItem stopButton;
        private GridControl gridControl;
        private GridView gridView;
        private BarButtonItem startButton;
        private GridColumn timeColumn;
        private GridColumn messageColumn;
        private RepositoryItemTimeEdit repositoryTimeColumn;
        private RepositoryItemMemoEdit repositoryMessageColumn;
        private BarButtonItem clearButton;
        private BarCheckItem warningsCheck;

        /// <summary>
        /// Grid data source; a plain List sends no change notifications, so every change is
        /// followed by RefreshDataSource.
        /// </summary>
        List<SyncMessage> messages = new List<SyncMessage>();

        /// <summary>
        /// An editor with no display, so time cells of rows without text render blank.
        /// </summary>
        private readonly RepositoryItem _emptyRepositoryItem = new RepositoryItem();

        public SynchronizerPanel() {
            InitializeComponent();
            gridControl.DataSource = messages;
        }

        /// <summary>
        /// Busy resets the bar to 0 and shows it, disables Start and enables Stop; idle reverses
        /// this and hides the bar.
        /// </summary>
        internal void updateState(bool isBusy) {
            if (isBusy) {
                timeLeftProgressBar.EditValue = 0;
            }
            var visibility = (isBusy ? BarItemVisibility.Always : BarItemVisibility.Never);
            timeLeftProgressBar.Visibility = visibility;
            startButton.Enabled = !isBusy;
            stopButton.Enabled = isBusy;
            gridControl.Cursor = isBusy ? Cursors.AppStarting : Cursors.Default;
        }

        /// <summary>
        /// Every message in one call gets the same timestamp and colour; a null or empty array only
        /// updates the percentage.
        /// </summary>
        internal void reportProgress(int percents, SyncProgressInfo progressInfo) {
            if (progressInfo.messages != null && progressInfo.messages.Any()) {
                var now = DateTime.Now;
                messages.AddRange(progressInfo.messages.Select(m => new SyncMessage(now, m, progressInfo.color)));

                // Above 10000 entries, the oldest are dropped so that 5000 remain; for example,
                // 10003 entries means removing 5003 from the front.
                if (messages.Count > 10000) {
                    var lengthToRemove = messages.Count - 5000;
                    if (lengthToRemove > 0) {
                        messages.RemoveRange(0, lengthToRemove);
                    }
                }

                gridControl.RefreshDataSource();
                // Keeps the newest row in view, but not while a cell editor is open.
                if (!gridView.IsEditing) {
                    gridView.MoveLastVisible();
                }

                clearButton.Enabled = true;
            }
            timeLeftProgressBar.EditValue = percents;
            timeLeftProgressBar.Refresh();
        }

        private void startButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (startSync != null) {
                startSync();
            }
        }

        private void stopButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (stopSync != null) {
                stopSync();
            }
        }

        /// <summary>
        /// Clear stays disabled until reportProgress adds a message again.
        /// </summary>
        private void clearButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            messages.Clear();
            gridControl.RefreshDataSource();

            clearButton.Enabled = false;
        }

        /// <summary>
        /// Picks the time cell editor per row: blank for a null row or empty text, the time editor
        /// otherwise.
        /// </summary>
        private void gridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e) {

            if (e.Column != timeColumn) {
                return;
            }

            var message = (sender as ColumnView).GetRow(e.RowHandle) as SyncMessage;
            e.RepositoryItem = message == null || string.IsNullOrEmpty(message.message) ? _emptyRepositoryItem : repositoryTimeColumn;
        }

        private void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e) {

            if (e.Column != timeColumn) {
                return;
            }

            var message = (sender as ColumnView).GetRow(e.RowHandle) as SyncMessage;

            if (message != null) {
                // An empty Color means no highlight; any other colour is drawn at alpha 50 of 255
                // as a faint tint.
                if (message.color != new Color()) {
                    e.Appearance.BackColor = Color.FromArgb(50, message.color);
                    e.Appearance.BackColor2 = Color.Transparent;
                }
            }
        }

        /// <summary>
        /// Refreshing re-runs CustomRowFilter with the new check state.
        /// </summary>
        private void warningsCheck_CheckedChanged(object sender, ItemClickEventArgs e) {
            gridControl.RefreshDataSource();
        }

        private void gridView_CustomRowFilter(object sender, RowFilterEventArgs e) {
            if (warningsCheck.Checked) {
                return;
            }
            // The index is bounds-checked against the list, and null means the row is left to
            // default filtering.
            var message = e.ListSourceRow >= 0 && e.ListSourceRow < messages.Count ? messages[e.ListSourceRow] : null;
            if (message != null && message.color == Color.Yellow) {
                // Handled must be set, or the grid ignores Visible = false.
                e.Visible = false;
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docks the bar at the bottom with the progress bar and Warnings on the right, and starts
        /// Stop, Clear and the progress bar disabled or hidden. The grid is read-only with sorting,
        /// grouping and filtering off, so rows stay in list order.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SynchronizerPanel));
            this.barManager = new BarManager(this.components);
            this.operationBar = new Bar();
            this.startButton = new BarButtonItem();
            this.stopButton = new BarButtonItem();
            this.clearButton = new BarButtonItem();
            this.timeLeftProgressBar = new BarEditItem();
            this.repositoryTimeLeftProgressBar = new RepositoryItemProgressBar();
            this.warningsCheck = new BarCheckItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.gridControl = new GridControl();
            this.gridView = new GridView();
            this.timeColumn = new GridColumn();
            this.repositoryTimeColumn = new RepositoryItemTimeEdit();
            this.messageColumn = new GridColumn();
            this.repositoryMessageColumn = new RepositoryItemMemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryTimeLeftProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryTimeColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryMessageColumn)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new Bar[] {
            this.operationBar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new BarItem[] {
            this.startButton,
            this.stopButton,
            this.clearButton,
            this.timeLeftProgressBar,
            this.warningsCheck});
            this.barManager.MaxItemId = 18;
            this.barManager.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryTimeLeftProgressBar});
            // 
            // operationBar
            // 
            this.operationBar.BarName = "Operation";
            this.operationBar.DockCol = 0;
            this.operationBar.DockRow = 0;
            this.operationBar.DockStyle = BarDockStyle.Bottom;
            this.operationBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.startButton),
            new LinkPersistInfo(this.stopButton),
            new LinkPersistInfo(this.clearButton, true),
            new LinkPersistInfo(this.timeLeftProgressBar),
            new LinkPersistInfo(this.warningsCheck, true)});
            this.operationBar.OptionsBar.AllowQuickCustomization = false;
            this.operationBar.OptionsBar.DisableClose = true;
            this.operationBar.OptionsBar.DisableCustomization = true;
            this.operationBar.OptionsBar.DrawDragBorder = false;
            this.operationBar.OptionsBar.UseWholeRow = true;
            this.operationBar.Text = "Operation";
            // 
            // startButton
            // 
            this.startButton.Caption = "Start";
            this.startButton.Glyph = ((Image)(resources.GetObject("startButton.Glyph")));
            this.startButton.Hint = "Start synchronization";
            this.startButton.Id = 12;
            this.startButton.Name = "startButton";
            this.startButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.startButton.ItemClick += new ItemClickEventHandler(this.startButton_ItemClick);
            // 
            // stopButton
            // 
            this.stopButton.Caption = "Stop";
            this.stopButton.Enabled = false;
            this.stopButton.Glyph = ((Image)(resources.GetObject("stopButton.Glyph")));
            this.stopButton.Hint = "Stop synchronization";
            this.stopButton.Id = 11;
            this.stopButton.Name = "stopButton";
            this.stopButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.stopButton.ItemClick += new ItemClickEventHandler(this.stopButton_ItemClick);
            // 
            // clearButton
            // 
            this.clearButton.Caption = "Clear";
            this.clearButton.Enabled = false;
            this.clearButton.Glyph = ((Image)(resources.GetObject("clearButton.Glyph")));
            this.clearButton.Hint = "Clear message list";
            this.clearButton.Id = 17;
            this.clearButton.Name = "clearButton";
            this.clearButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.clearButton.ItemClick += new ItemClickEventHandler(this.clearButton_ItemClick);
            // 
            // timeLeftProgressBar
            // 
            this.timeLeftProgressBar.Alignment = BarItemLinkAlignment.Right;
            this.timeLeftProgressBar.Edit = this.repositoryTimeLeftProgressBar;
            this.timeLeftProgressBar.EditValue = 0;
            this.timeLeftProgressBar.EditWidth = 99;
            this.timeLeftProgressBar.Id = 8;
            this.timeLeftProgressBar.Name = "timeLeftProgressBar";
            this.timeLeftProgressBar.Visibility = BarItemVisibility.Never;
            // 
            // repositoryTimeLeftProgressBar
            // 
            this.repositoryTimeLeftProgressBar.Name = "repositoryTimeLeftProgressBar";
            this.repositoryTimeLeftProgressBar.ShowTitle = true;
            // 
            // warningsCheck
            // 
            this.warningsCheck.Alignment = BarItemLinkAlignment.Right;
            this.warningsCheck.Caption = "Warnings";
            this.warningsCheck.Hint = "Show warning messages";
            this.warningsCheck.Id = 16;
            this.warningsCheck.Name = "warningsCheck";
            this.warningsCheck.CheckedChanged += new ItemClickEventHandler(this.warningsCheck_CheckedChanged);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Size = new Size(536, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 156);
            this.barDockControlBottom.Size = new Size(536, 31);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 0);
            this.barDockControlLeft.Size = new Size(0, 156);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(536, 0);
            this.barDockControlRight.Size = new Size(0, 156);
            // 
            // gridControl
            // 
            this.gridControl.Dock = DockStyle.Fill;
            this.gridControl.Location = new Point(0, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.MenuManager = this.barManager;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryTimeColumn,
            this.repositoryMessageColumn});
            this.gridControl.Size = new Size(536, 156);
            this.gridControl.TabIndex = 19;
            this.gridControl.ViewCollection.AddRange(new BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridView.Columns.AddRange(new GridColumn[] {
            this.timeColumn,
            this.messageColumn});
            this.gridView.FocusRectStyle = DrawFocusRectStyle.None;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridView.OptionsBehavior.ReadOnly = true;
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
            this.gridView.OptionsNavigation.UseTabKey = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.RowAutoHeight = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.CustomDrawCell += new RowCellCustomDrawEventHandler(this.gridView_CustomDrawCell);
            this.gridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.gridView_CustomRowCellEdit);
            this.gridView.CustomRowFilter += new RowFilterEventHandler(this.gridView_CustomRowFilter);
            // 
            // timeColumn
            // 
            this.timeColumn.AppearanceCell.Options.UseTextOptions = true;
            this.timeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.timeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.timeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.timeColumn.Caption = "Time";
            this.timeColumn.ColumnEdit = this.repositoryTimeColumn;
            this.timeColumn.FieldName = "time";
            this.timeColumn.Name = "timeColumn";
            this.timeColumn.OptionsColumn.AllowMove = false;
            this.timeColumn.OptionsColumn.AllowSize = false;
            this.timeColumn.OptionsColumn.FixedWidth = true;
            this.timeColumn.Visible = true;
            this.timeColumn.VisibleIndex = 0;
            this.timeColumn.Width = 60;
            // 
            // repositoryTimeColumn
            // 
            this.repositoryTimeColumn.AutoHeight = false;
            this.repositoryTimeColumn.Name = "repositoryTimeColumn";
            // 
            // messageColumn
            // 
            this.messageColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.messageColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.messageColumn.Caption = "Message";
            this.messageColumn.ColumnEdit = this.repositoryMessageColumn;
            this.messageColumn.FieldName = "message";
            this.messageColumn.Name = "messageColumn";
            this.messageColumn.OptionsColumn.AllowMove = false;
            this.messageColumn.Visible = true;
            this.messageColumn.VisibleIndex = 1;
            this.messageColumn.Width = 476;
            // 
            // repositoryMessageColumn
            // 
            this.repositoryMessageColumn.Name = "repositoryMessageColumn";
            this.repositoryMessageColumn.ScrollBars = ScrollBars.None;
            // 
            // SynchronizerPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "SynchronizerPanel";
            this.Size = new Size(536, 187);
            this.Text = "Synchronizer";
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryTimeLeftProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryTimeColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryMessageColumn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// One log row; the grid binds to time and message by the column FieldName strings, so renaming
    /// these properties breaks the display.
    /// </summary>
    public class SyncMessage {

        /// <summary>
        /// Used only for the cell tint and the warning filter; there is no column for it.
        /// </summary>
        public Color color;

        public SyncMessage(DateTime time, string message, Color color) {
            this.time = time;
            this.message = message;
            this.color = color;
        }

        public DateTime time { get; set; }

        public string message { get; set; }
    }
}
