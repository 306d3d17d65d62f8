using GarraTix;
using GarraTix.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
using ZennoDor.Modules.ViewersPlayer;

namespace ZennoDor.UI.Modules.ViewersPlayer
{
    public partial class ViewersPlayerPanel : ModuleControl
    {
        IContainer components;
        TrackBarControl playControlBar;
        DevExpress.XtraBars.Bar bar1;
        DevExpress.XtraBars.BarEditItem timeSpanType;
        RepositoryItemComboBox repositoryItemTimeType;
        DevExpress.XtraBars.BarButtonItem speedInc;
        DevExpress.XtraBars.BarButtonItem speedDecr;
        DevExpress.XtraBars.BarCheckItem autoRepeat;
        DevExpress.XtraBars.BarCheckItem skipParks;
        DevExpress.XtraBars.BarDockControl barDockControlTop;
        DevExpress.XtraBars.BarDockControl barDockControlBottom;
        DevExpress.XtraBars.BarDockControl barDockControlLeft;
        DevExpress.XtraBars.BarDockControl barDockControlRight;
        DevExpress.XtraBars.BarManager barManager;
        LabelControl positionTimeLabelControl;
        LabelControl positionTimeCoordinateControl;
        BackgroundWorkerWithToken playWorker;
        PanelControl topPanel;
        SimpleButton backwardButton;
        PanelControl bottomPanel;
        SimpleButton playPauseButton;
        SimpleButton forwardButton;
        SimpleButton nextButton;
        SimpleButton backButton;
        DevExpress.XtraBars.BarSubItem pTSModeSubItem;
        DevExpress.XtraBars.BarSubItem pTypeSubItem;
        DevExpress.XtraBars.BarCheckItem truckDown;
        DevExpress.XtraBars.BarCheckItem truckUp;
        DevExpress.XtraBars.BarSubItem pvActionsSubItem;
        DevExpress.XtraBars.BarCheckItem PowerView;
        DevExpress.XtraBars.BarCheckItem AllViews;
        LabelControl zeroTime;
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.backwardButton = new DevExpress.XtraEditors.SimpleButton();
            this.backButton = new DevExpress.XtraEditors.SimpleButton();
            this.forwardButton = new DevExpress.XtraEditors.SimpleButton();
            this.nextButton = new DevExpress.XtraEditors.SimpleButton();
            this.zeroTime = new DevExpress.XtraEditors.LabelControl();
            this.playControlBar = new DevExpress.XtraEditors.TrackBarControl();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.timeSpanType = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTimeType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.speedInc = new DevExpress.XtraBars.BarButtonItem();
            this.speedDecr = new DevExpress.XtraBars.BarButtonItem();
            this.autoRepeat = new DevExpress.XtraBars.BarCheckItem();
            this.skipParks = new DevExpress.XtraBars.BarCheckItem();
            this.pTSModeSubItem = new DevExpress.XtraBars.BarSubItem();
            this.pvActionsSubItem = new DevExpress.XtraBars.BarSubItem();
            this.pTypeSubItem = new DevExpress.XtraBars.BarSubItem();
            this.AllViews = new DevExpress.XtraBars.BarCheckItem();
            this.PowerView = new DevExpress.XtraBars.BarCheckItem();
            this.truckDown = new DevExpress.XtraBars.BarCheckItem();
            this.truckUp = new DevExpress.XtraBars.BarCheckItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.positionTimeLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.positionTimeCoordinateControl = new DevExpress.XtraEditors.LabelControl();
            this.playWorker = new GarraTix.UI.BackgroundWorkerWithToken();
            this.playPauseButton = new DevExpress.XtraEditors.SimpleButton();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.playControlBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.playControlBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // backwardButton
            // 
            this.backwardButton.AllowFocus = false;
            this.backwardButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.backwardButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.backwardButton.ImageOptions.SvgImage = Properties.Resources.GoToStart;
            this.backwardButton.Location = new System.Drawing.Point(0, 0);
            this.backwardButton.Name = "backwardButton";
            this.backwardButton.Size = new System.Drawing.Size(25, 24);
            this.backwardButton.TabIndex = 0;
            this.backwardButton.ToolTip = "Skip to the previous zero time";
            this.backwardButton.Click += new System.EventHandler(this.jumpButton_Click);
            // 
            // backButton
            // 
            this.backButton.AllowFocus = false;
            this.backButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.backButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.backButton.ImageOptions.SvgImage = Properties.Resources.Backward;
            this.backButton.Location = new System.Drawing.Point(25, 0);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(25, 24);
            this.backButton.TabIndex = 1;
            this.backButton.ToolTip = ResourceStrings.DecryptString("", 62790);
            this.backButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.forwardButton_MouseDown);
            this.backButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.forwardButton_MouseUp);
            // 
            // forwardButton
            // 
            this.forwardButton.AllowFocus = false;
            this.forwardButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.forwardButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.forwardButton.ImageOptions.SvgImage = Properties.Resources.Forward;
            this.forwardButton.Location = new System.Drawing.Point(75, 0);
            this.forwardButton.Name = "forwardButton";
            this.forwardButton.Size = new System.Drawing.Size(25, 24);
            this.forwardButton.TabIndex = 4;
            this.forwardButton.ToolTip = ResourceStrings.DecryptString("", 62251);
            this.forwardButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.forwardButton_MouseDown);
            this.forwardButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.forwardButton_MouseUp);
            // 
            // nextButton
            // 
            this.nextButton.AllowFocus = false;
            this.nextButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.nextButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.nextButton.ImageOptions.SvgImage = Properties.Resources.GoToEnd;
            this.nextButton.Location = new System.Drawing.Point(100, 0);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(25, 24);
            this.nextButton.TabIndex = 5;
            this.nextButton.ToolTip = "Skip to the next zero time";
            this.nextButton.Click += new System.EventHandler(this.jumpButton_Click);
            // 
            // zeroTime
            // 
            this.zeroTime.Appearance.Options.UseTextOptions = true;
            this.zeroTime.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.zeroTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.zeroTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zeroTime.Location = new System.Drawing.Point(444, 56);
            this.zeroTime.Name = "zeroTime";
            this.zeroTime.Size = new System.Drawing.Size(99, 52);
            this.zeroTime.TabIndex = 4;
            // 
            // playControlBar
            // 
            this.playControlBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.playControlBar.EditValue = null;
            this.playControlBar.Enabled = false;
            this.playControlBar.Location = new System.Drawing.Point(0, 24);
            this.playControlBar.Margin = new System.Windows.Forms.Padding(0);
            this.playControlBar.Name = "playControlBar";
            this.playControlBar.Properties.AutoSize = false;
            this.playControlBar.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.playControlBar.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.playControlBar.Properties.LargeChange = 6;
            this.playControlBar.Properties.Maximum = 10000;
            this.playControlBar.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.playControlBar.Size = new System.Drawing.Size(543, 32);
            this.playControlBar.TabIndex = 1;
            this.playControlBar.EditValueChanged += new System.EventHandler(this.playControlBar_EditValueChanged);
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this.topPanel;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.timeSpanType,
            this.speedInc,
            this.speedDecr,
            this.skipParks,
            this.autoRepeat,
            this.pTSModeSubItem,
            this.pTypeSubItem,
            this.truckDown,
            this.truckUp,
            this.pvActionsSubItem,
            this.AllViews,
            this.PowerView});
            this.barManager.MaxItemId = 19;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTimeType});
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.timeSpanType),
            new DevExpress.XtraBars.LinkPersistInfo(this.speedInc, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.speedDecr),
            new DevExpress.XtraBars.LinkPersistInfo(this.skipParks, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.autoRepeat),
            new DevExpress.XtraBars.LinkPersistInfo(this.pTSModeSubItem, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "ViewersPlayer";
            // 
            // timeSpanType
            // 
            this.timeSpanType.Edit = this.repositoryItemTimeType;
            this.timeSpanType.EditWidth = 75;
            this.timeSpanType.Hint = "Simulation speed";
            this.timeSpanType.Id = 11;
            this.timeSpanType.Name = "timeSpanType";
            this.timeSpanType.EditValueChanged += new System.EventHandler(this.timeSpanType_EditValueChanged);
            // 
            // repositoryItemTimeType
            // 
            this.repositoryItemTimeType.AutoComplete = false;
            this.repositoryItemTimeType.AutoHeight = false;
            this.repositoryItemTimeType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemTimeType.MaxLength = 4;
            this.repositoryItemTimeType.Name = "repositoryItemTimeType";
            this.repositoryItemTimeType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.repositoryItemTimeType_KeyPress);
            // 
            // speedInc
            // 
            this.speedInc.Hint = "Increase simulation speed";
            this.speedInc.Id = 7;
            this.speedInc.ImageOptions.SvgImage = Properties.Resources.SpeedUp;
            this.speedInc.Name = "speedInc";
            this.speedInc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.speedInc_ItemClick);
            // 
            // speedDecr
            // 
            this.speedDecr.Hint = "Decrease simulation speed";
            this.speedDecr.Id = 8;
            this.speedDecr.ImageOptions.SvgImage = Properties.Resources.SpeedDown;
            this.speedDecr.Name = "speedDecr";
            this.speedDecr.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.speedDecr_ItemClick);
            // 
            // autoRepeat
            // 
            this.autoRepeat.Hint = "Scroll from start to finish";
            this.autoRepeat.Id = 10;
            this.autoRepeat.ImageOptions.SvgImage = Properties.Resources.AutoRepeat;
            this.autoRepeat.Name = "autoRepeat";
            // 
            // skipParks
            // 
            this.skipParks.Hint = "Skip up time";
            this.skipParks.Id = 9;
            this.skipParks.ImageOptions.SvgImage = Properties.Resources.SkipParks;
            this.skipParks.Name = "skipParks";
            // 
            // pTSModeSubItem
            // 
            this.pTSModeSubItem.Hint = "Time span selection mode";
            this.pTSModeSubItem.Id = 12;
            this.pTSModeSubItem.ImageOptions.SvgImage = Properties.Resources.TimeSpanMode;
            this.pTSModeSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.pTypeSubItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.pvActionsSubItem)});
            this.pTSModeSubItem.Name = "pTSModeSubItem";
            this.pTSModeSubItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // pvActionsSubItem
            // 
            this.pvActionsSubItem.Caption = "Power View";
            this.pvActionsSubItem.Id = 14;
            this.pvActionsSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.AllViews),
            new DevExpress.XtraBars.LinkPersistInfo(this.PowerView)});
            this.pvActionsSubItem.Name = "pvActionsSubItem";
            // 
            // pTypeSubItem
            // 
            this.pTypeSubItem.Caption = "Interval Type";
            this.pTypeSubItem.Id = 16;
            this.pTypeSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.truckDown),
            new DevExpress.XtraBars.LinkPersistInfo(this.truckUp)});
            this.pTypeSubItem.Name = "pTypeSubItem";
            // 
            // AllViews
            // 
            this.AllViews.Caption = "By all views";
            this.AllViews.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.AllViews.GroupIndex = 2;
            this.AllViews.Id = 13;
            this.AllViews.ImageOptions.Image = Properties.Resources.AllViews;
            this.AllViews.Name = "AllViews";
            this.AllViews.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.truckItemClick);
            // 
            // PowerView
            // 
            this.PowerView.Caption = "By current view";
            this.PowerView.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.PowerView.GroupIndex = 2;
            this.PowerView.Id = 15;
            this.PowerView.ImageOptions.Image = Properties.Resources.PowerView;
            this.PowerView.Name = "PowerView";
            this.PowerView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.truckItemClick);
            // 
            // truckDown
            // 
            this.truckDown.Caption = "By point Down";
            this.truckDown.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.truckDown.GroupIndex = 1;
            this.truckDown.Id = 17;
            this.truckDown.ImageOptions.Image = Properties.Resources.TruckDown;
            this.truckDown.Name = "truckDown";
            this.truckDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.truckItemClick);
            // 
            // truckUp
            // 
            this.truckUp.Caption = "By truck Up";
            this.truckUp.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.truckUp.GroupIndex = 1;
            this.truckUp.Id = 18;
            this.truckUp.ImageOptions.Image = Properties.Resources.TruckUp;
            this.truckUp.Name = "truckUp";
            this.truckUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.truckItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(418, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 24);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(418, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(418, 24);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 0);
            // 
            // topPanel
            // 
            this.topPanel.AutoSize = true;
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.barDockControlLeft);
            this.topPanel.Controls.Add(this.barDockControlRight);
            this.topPanel.Controls.Add(this.barDockControlBottom);
            this.topPanel.Controls.Add(this.barDockControlTop);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topPanel.Location = new System.Drawing.Point(125, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(418, 24);
            this.topPanel.TabIndex = 6;
            // 
            // positionTimeLabelControl
            // 
            this.positionTimeLabelControl.Appearance.Options.UseTextOptions = true;
            this.positionTimeLabelControl.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.positionTimeLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.positionTimeLabelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.positionTimeLabelControl.Location = new System.Drawing.Point(0, 56);
            this.positionTimeLabelControl.Name = "positionTimeLabelControl";
            this.positionTimeLabelControl.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.positionTimeLabelControl.Size = new System.Drawing.Size(272, 52);
            this.positionTimeLabelControl.TabIndex = 2;
            // 
            // positionTimeCoordinateControl
            // 
            this.positionTimeCoordinateControl.Appearance.Options.UseTextOptions = true;
            this.positionTimeCoordinateControl.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.positionTimeCoordinateControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.positionTimeCoordinateControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.positionTimeCoordinateControl.Location = new System.Drawing.Point(272, 56);
            this.positionTimeCoordinateControl.Name = "positionTimeCoordinateControl";
            this.positionTimeCoordinateControl.Size = new System.Drawing.Size(172, 52);
            this.positionTimeCoordinateControl.TabIndex = 3;
            // 
            // playWorker
            // 
            this.playWorker.WorkerReportsProgress = true;
            this.playWorker.WorkerSupportsCancellation = true;
            this.playWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.playWorker_DoWork);
            this.playWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.playWorker_ProgressChanged);
            this.playWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.playWorker_RunWorkerCompleted);
            // 
            // playPauseButton
            // 
            this.playPauseButton.AllowFocus = false;
            this.playPauseButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.playPauseButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.playPauseButton.Location = new System.Drawing.Point(50, 0);
            this.playPauseButton.Name = "playPauseButton";
            this.playPauseButton.Size = new System.Drawing.Size(25, 24);
            this.playPauseButton.TabIndex = 2;
            this.playPauseButton.Click += new System.EventHandler(this.playPauseButton_Click);
            // 
            // bottomPanel
            // 
            this.bottomPanel.AutoSize = true;
            this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPanel.Controls.Add(this.topPanel);
            this.bottomPanel.Controls.Add(this.nextButton);
            this.bottomPanel.Controls.Add(this.forwardButton);
            this.bottomPanel.Controls.Add(this.playPauseButton);
            this.bottomPanel.Controls.Add(this.backButton);
            this.bottomPanel.Controls.Add(this.backwardButton);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.bottomPanel.Enabled = false;
            this.bottomPanel.Location = new System.Drawing.Point(0, 0);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(543, 24);
            this.bottomPanel.TabIndex = 0;
            // 
            // ViewersPlayerPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.zeroTime);
            this.Controls.Add(this.positionTimeCoordinateControl);
            this.Controls.Add(this.positionTimeLabelControl);
            this.Controls.Add(this.playControlBar);
            this.Controls.Add(this.bottomPanel);
            this.Name = "ViewersPlayerPanel";
            this.ShowInFullScreen = true;
            this.Size = new System.Drawing.Size(543, 108);
            this.Text = "PP";
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ViewersPlayerPanel_SetControlSettings);
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ViewersPlayerPanel_GetControlSettings);
            this.Load += new System.EventHandler(this.OnLoadSpeedValues);
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.playControlBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.playControlBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Компоненты DevExpress

        /// <summary>
        /// Освобождение используемых ресурсов.
        /// </summary>
        /// <param name="disposing">имеет значение true, если управляемый ресурс должен быть удален; иначе имеет значение false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void ViewersPlayerPanel_SetControlSettings(object sender, GarraTix.ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as ViewSettings;
            if (settings == null)
                return;
            settings.skipParks = skipParks.Checked;
            if (truckDown.Checked)
            {
                settings.playerRange = GarraTix.TimeSpanType.Track;
            }
            else if (truckUp.Checked)
            {
                settings.playerRange = GarraTix.TimeSpanType.Truck;
            }
            settings.autoRepeat = autoRepeat.Checked;
            settings.speed = speed;
            if (AllViews.Checked)
            {
                settings.multiTimeSpanMode = MultiTimeSpanMode.AllRoses;
            }
            else if (PowerView.Checked)
            {
                settings.multiTimeSpanMode = MultiTimeSpanMode.PowerView;
            }
        }
        private void ViewersPlayerPanel_GetControlSettings(object sender, GarraTix.ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as ViewSettings;
            if (settings == null)
                return;
            skipParks.Checked = settings.skipParks;
            GarraTix.TimeSpanType type = settings.playerRange;
            if (type == TimeSpanType.Truck) 
            {
                truckUp.PerformClick();
            }
            else if(type == GarraTix.TimeSpanType.Track)
            {
                truckDown.PerformClick();
            }
            autoRepeat.Checked = settings.autoRepeat;
            speed = settings.speed;
            MultiTimeSpanMode pewerViewSetting = settings.multiTimeSpanMode;
            if (pewerViewSetting == MultiTimeSpanMode.PowerView)
            {
                PowerView.PerformClick();
            }
            else if (pewerViewSetting == MultiTimeSpanMode.AllRoses)
            { 
                AllViews.PerformClick();
            }
        }
    }
}
