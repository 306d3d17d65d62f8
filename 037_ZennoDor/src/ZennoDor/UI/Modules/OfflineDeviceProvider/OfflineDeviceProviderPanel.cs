/*
 * Shows the progress of reading a USB device through an offline provider. The provider calls the
 * IOfflineInfoProgress callbacks, and each one runs its changes on the UI thread through Invoke to
 * update the device and firmware captions, the status text, the progress bar and a log list. The
 * Start, Stop and Erase buttons call back into the provider stored by Attach. Attach must
 * therefore run before Init, before any click and before any SetState call, because the Stopped
 * branch of SetState writes to provider.Status. Apart from InitializeComponent, SetState is the
 * only code that changes which buttons are enabled.
 */
using GarraTix.UI;
using System;
using System.ComponentModel;
using ZennoDor.UI.Classes;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraDataLayout;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using FastReport.Utils;
using System.Linq;
using DevExpress.XtraBars.FluentDesignSystem;
using DevExpress.XtraEditors.Controls;
using BrariNo;
using BrariNo.SystemConfiguration;
using GarraTix;
using System.Drawing;
using ZennoDor.UI.Properties;
using System.Xml.Serialization;
using System.Collections.Generic;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
using ZennoDor.Modules.OfflineDeviceProvider;

namespace ZennoDor.UI.Modules.OfflineDeviceProvider
{
    public class OfflineDeviceProviderPanel : ModuleControl, IOfflineInfoProgress
    {
        /// <summary>
        /// Set only by Attach and never checked for null; the button handlers and the Stopped
        /// branch of SetState all use it.
        /// </summary>
        private OfflineDeviceProvider provider;

        public OfflineDeviceProviderPanel()
        {
            InitializeComponent();
        }

        private void OnTKForm_Load(object sender, EventArgs e)
        {
            // The handler removes itself, so it runs only on the first Load and does nothing else.
            this.Load -= new System.EventHandler(this.OnTKForm_Load);
        }

        void IOfflineInfoProgress.Connected(int firmware)
        {
            
        }

        void IOfflineInfoProgress.AddLog(USB.DeviceInfo device, string logItem)
        {
            // The empty catch swallows every exception from formatting or from Invoke, so a log
            // line can be lost without any error.
            try
            {
                // Invoke needs a window handle, so log lines that arrive before the handle is
                // created are discarded, not queued.
                if (!this.IsHandleCreated)
                    return;
                // Invoke is synchronous: the calling thread waits until the UI thread has added
                // the line.
                this.Invoke(() =>
            {
                logList.Items.Add($@"{device.Item.Serial}: {logItem}");          
                ((DevExpress.XtraEditors.BaseListBoxControl)this.logList).SelectedIndex = (this.logList.Items.Count); 
            });
            }
            catch { }
        }

        void IOfflineInfoProgress.Init(USB.DeviceInfo device)
        {

            // As in AddLog, nothing is shown before the handle exists, but there is no try/catch
            // here, so exceptions reach the caller.
            if (!this.IsHandleCreated)
                return;

            this.Invoke(() => {
                
                deviceValue.Caption = device.Item.Serial;               

                ((IOfflineInfoProgress)this).SetState(OfflineProviderState.Stopped); 

                firmwareValue.Caption = device.Version;
                stepInfo.Caption = String.Format(str_Init, device.Item.Serial);
                // str_InitInfo takes four arguments; the formatted line goes only to the log,
                // while the caption shows str_Init.
                logList.Items.Add(String.Format(str_InitInfo, device.Item.Serial, device.Version, device.PagesFilled, device.PagesFilled));

            });

        }

        void IOfflineInfoProgress.Attach(ZennoDor.Modules.OfflineDeviceProvider.OfflineDeviceProvider provider)
        {
            this.provider = (OfflineDeviceProvider)provider;
        }


        private void StopBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The provider is told to stop first; SetState then updates the buttons and appends a
            // stop marker to provider.Status.
            provider.DownloadingStop();
            ((IOfflineInfoProgress)this).SetState(OfflineProviderState.Stopped);
        }

        private void StartBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            provider.DownloadingStart();
            ((IOfflineInfoProgress)this).SetState(OfflineProviderState.Reading);

        }

        void IOfflineInfoProgress.SetState(OfflineProviderState state)
        {
            // There is no IsHandleCreated guard, so this Invoke needs the handle to already exist.
            this.Invoke(()=> {

                switch (state)
                {
                    case OfflineProviderState.Stopped:
                        StopButton.Enabled = false;
                        StartButton.Enabled = true;
                        stepInfo.Caption = str_StateStopped;
                        // Each Stopped call appends another "\nStop", so repeated stops add
                        // repeated markers.
                        provider.Status += "\nStop";
                        break;

                    case OfflineProviderState.Reading:
                        StopButton.Enabled = true;
                        StartButton.Enabled = false;
                        stepInfo.Caption = str_StateReading;                      
                        break;

                    case OfflineProviderState.Erasing:
                        StartButton.Enabled = false;
                        StopButton.Enabled = false;
                        stepInfo.Caption = str_StateErasing;                        
                        break;                    

                    // Only Stop is disabled here; Start and the caption keep their previous
                    // values, and Disconnected writes the caption itself.
                    case OfflineProviderState.Disabled:
                        StopButton.Enabled= false;                        
                        break;
                }
            });
        }

        void IOfflineInfoProgress.Disconnected(USB.DeviceInfo device)
        {
            this.Invoke(() => {
                // The assignment sets the caption and also returns the same string for the log;
                // for serial A1, both show "Dis Connected A1".
                logList.Items.Add(this.stepInfo.Caption = String.Format(str_Disconnected, device.Item.Serial));
                ((IOfflineInfoProgress)this).SetState(OfflineProviderState.Disabled);

            });
        }

        void IOfflineInfoProgress.DataArrived(int pagesFilled, int pagesTotal)
        {
            this.Invoke(() => {

                // The double casts prevent integer division: 30 of 120 pages gives 0.25 * 100 =
                // 25, where int division would give 0.
                stepProgress.EditValue = (double)pagesFilled / (double)pagesTotal * 100;
                stepInfo.Caption = String.Format(str_Reading, pagesFilled, pagesTotal);

            });
        }

        /// <summary>
        /// These public format strings can be translated; their placeholders must match the
        /// argument counts of the String.Format calls that use them.
        /// </summary>
        [Translatable]
        public string str_Connected = "Device connected";

        [Translatable]
        public string str_Disconnected = "Dis Connected {0}";

        [Translatable]
        public string str_Init = "{0}";

        [Translatable]
        public string str_InitInfo = "{0}, Firmware {1}, Pages {2} / {3}";

        [Translatable]
        public string str_Reading = "Reading: {0}/{1}";

        [Translatable]
        public string str_StateStopped = "Stopped";
        [Translatable]
        public string str_StateReading = "Reading";
        [Translatable]
        public string str_StateErasing = "Erasing";
        [Translatable]
        public string str_StateDisconnected = "Disconected";
        [Translatable]
        public string str_EraseConfirm = "Do You realy want to erase device?";
        

        private void EraseBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            
            // Anything other than Yes, including closing the dialog, returns without calling the
            // provider.
            if (DevExpress.XtraEditors.XtraMessageBox.Show(this.str_EraseConfirm, System.Windows.Forms.Application.ProductName,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            
            // Button states are not changed here.
            provider.EraseStart();
        }

        protected override void Dispose(bool disposing)
        {

            // The container disposes the designer components it holds, such as barManager and its
            // bars.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);

        }

        /// <summary>
        /// Builds a status bar docked at the top with the device and firmware captions, and a state
        /// bar at the bottom with the three buttons, status text and progress bar; all three
        /// buttons start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.stateBar = new DevExpress.XtraBars.Bar();
            this.StartButton = new DevExpress.XtraBars.BarButtonItem();
            this.StopButton = new DevExpress.XtraBars.BarButtonItem();
            this.EraseButton = new DevExpress.XtraBars.BarButtonItem();
            this.stepHead = new DevExpress.XtraBars.BarStaticItem();
            this.stepInfo = new DevExpress.XtraBars.BarStaticItem();
            this.stepProgress = new DevExpress.XtraBars.BarEditItem();
            this.progressBarRepository = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.statusBar = new DevExpress.XtraBars.Bar();
            this.deviceHead = new DevExpress.XtraBars.BarStaticItem();
            this.deviceValue = new DevExpress.XtraBars.BarStaticItem();
            this.firmwareHead = new DevExpress.XtraBars.BarStaticItem();
            this.firmwareValue = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.logList = new DevExpress.XtraEditors.ListBoxControl();
            (( System.ComponentModel.ISupportInitialize)this.bs).BeginInit();
            (( System.ComponentModel.ISupportInitialize)this.barManager).BeginInit();
            (( System.ComponentModel.ISupportInitialize)this.progressBarRepository).BeginInit();
            (( System.ComponentModel.ISupportInitialize)this.logList).BeginInit();
            base.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[]
            {
                this.stateBar,
                this.statusBar
            });
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[]
            {
                this.deviceHead,
                this.deviceValue,
                this.firmwareHead,
                this.stepHead,
                this.stepInfo,
                this.stepProgress,
                this.StopButton,
                this.StartButton,
                this.firmwareValue,
                this.EraseButton
            });
            this.barManager.MaxItemId = 15;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[]
            {
                this.progressBarRepository
            });
            // 
            // stateBar
            // 
            this.stateBar.BarName = "StateBar";
            this.stateBar.DockCol = 0;
            this.stateBar.DockRow = 0;
            this.stateBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.stateBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
            {
                new DevExpress.XtraBars.LinkPersistInfo(this.StartButton),
                new DevExpress.XtraBars.LinkPersistInfo(this.StopButton),
                new DevExpress.XtraBars.LinkPersistInfo(this.EraseButton, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.stepHead, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.stepInfo),
                new DevExpress.XtraBars.LinkPersistInfo(this.stepProgress)
            });
            this.stateBar.OptionsBar.AllowQuickCustomization = false;
            this.stateBar.OptionsBar.DisableClose = true;
            this.stateBar.OptionsBar.DisableCustomization = true;
            this.stateBar.OptionsBar.DrawDragBorder = false;
            this.stateBar.OptionsBar.UseWholeRow = true;
            this.stateBar.Text = "StateBar";
            // 
            // StartButton
            // 
            this.StartButton.Caption = "Info";
            this.StartButton.Enabled = false;
            this.StartButton.Id = 12;
            this.StartButton.ImageOptions.SvgImage = Resources.xem;
            this.StartButton.Name = "infoBtn";
            this.StartButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.StartButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.StartBtn_ItemClick);                      
            // 
            // StopButton
            // 
            this.StopButton.Caption = "Stop";
            this.StopButton.Enabled = false;
            this.StopButton.Id = 11;
            this.StopButton.ImageOptions.SvgImage = Resources.xjn;
            this.StopButton.Name = "StopBtn";
            this.StopButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.StopButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.StopBtn_ItemClick);
            // 
            // EraseButton
            // 
            this.EraseButton.Caption = "Erase";
            this.EraseButton.Enabled = false;
            this.EraseButton.Id = 14;
            this.EraseButton.ImageOptions.Image = Resources.wyk;
            this.EraseButton.Name = "EraseBtn";
            this.EraseButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.EraseButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EraseBtn_ItemClick);
            // 
            // stepHead
            // 
            this.stepHead.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.stepHead.Caption = "Status";
            this.stepHead.Id = 6;
            this.stepHead.Name = "StepHead";
            // 
            // stepInfo
            // 
            this.stepInfo.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.stepInfo.Caption = "Progress";
            this.stepInfo.Id = 7;
            this.stepInfo.ItemAppearance.Normal.Font = new System.Drawing.Font("Sego UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.stepInfo.ItemAppearance.Normal.Options.UseFont = true;
            this.stepInfo.Name = "StepInfo";
            // 
            // stepProgress
            // 
            this.stepProgress.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.stepProgress.Edit = this.progressBarRepository;
            this.stepProgress.EditValue = 0;
            this.stepProgress.EditWidth = 99;
            this.stepProgress.Id = 8;
            this.stepProgress.Name = "StepProgress";
            // 
            // progressBarRepository
            // 
            this.progressBarRepository.Name = "repositoryItemProgressBar1";
            this.progressBarRepository.ShowTitle = true;
            // 
            // statusBar
            // 
            this.statusBar.BarName = "Status";
            this.statusBar.DockCol = 0;
            this.statusBar.DockRow = 0;
            this.statusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.statusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
            {
                new DevExpress.XtraBars.LinkPersistInfo(this.deviceHead),
                new DevExpress.XtraBars.LinkPersistInfo(this.deviceValue),
                new DevExpress.XtraBars.LinkPersistInfo(this.firmwareHead),
                new DevExpress.XtraBars.LinkPersistInfo(this.firmwareValue)
            });
            this.statusBar.OptionsBar.AllowQuickCustomization = false;
            this.statusBar.OptionsBar.DisableCustomization = true;
            this.statusBar.OptionsBar.DrawDragBorder = false;
            this.statusBar.OptionsBar.UseWholeRow = true;
            this.statusBar.Text = "Status";
            // 
            // deviceHead
            // 
            this.deviceHead.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.deviceHead.Caption = "Device";
            this.deviceHead.Id = 1;
            this.deviceHead.Name = "DeviceHead";
            // 
            // deviceValue
            // 
            this.deviceValue.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.deviceValue.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.deviceValue.Caption = "barStaticItem2";
            this.deviceValue.Id = 2;
            this.deviceValue.ItemAppearance.Normal.Font = new System.Drawing.Font("Sego UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.deviceValue.ItemAppearance.Normal.Options.UseFont = true;
            this.deviceValue.Name = "DeviceValue";
            this.deviceValue.Size = new System.Drawing.Size(75, 0);
            this.deviceValue.Width = 75;
            // 
            // firmwareHead
            // 
            this.firmwareHead.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.firmwareHead.Caption = "Firmware";
            this.firmwareHead.Id = 4;
            this.firmwareHead.Name = "FirmwareHead";
            // 
            // firmwareValue
            // 
            this.firmwareValue.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.firmwareValue.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.firmwareValue.Caption = "barStaticItem2";
            this.firmwareValue.Id = 13;
            this.firmwareValue.ItemAppearance.Normal.Font = new System.Drawing.Font("Sego UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.firmwareValue.ItemAppearance.Normal.Options.UseFont = true;
            this.firmwareValue.Name = "FirmwareValue";
            this.firmwareValue.Size = new System.Drawing.Size(100, 0);
            this.firmwareValue.Width = 100;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(536, 22);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 163);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(536, 24);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 22);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 141);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(536, 22);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 141);
            // 
            // logList
            // 
            this.logList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.logList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logList.Location = new System.Drawing.Point(0, 22);
            this.logList.Name = "lcgTaskList";
            this.logList.Size = new System.Drawing.Size(536, 141);
            this.logList.TabIndex = 14;
            // 
            // OfflineDeviceProviderPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.logList);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "AForm";
            this.Size = new System.Drawing.Size(536, 187);
            this.Text = "Offline Device Provider";
            this.Load += new System.EventHandler(this.OnTKForm_Load);
            (( System.ComponentModel.ISupportInitialize)this.bs).EndInit();
            (( System.ComponentModel.ISupportInitialize)this.barManager).EndInit();
            (( System.ComponentModel.ISupportInitialize)this.progressBarRepository).EndInit();
            (( System.ComponentModel.ISupportInitialize)this.logList).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar stateBar;
        private DevExpress.XtraBars.Bar statusBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarStaticItem deviceHead;
        private DevExpress.XtraBars.BarStaticItem deviceValue;
        private DevExpress.XtraBars.BarStaticItem firmwareHead;
        private DevExpress.XtraBars.BarStaticItem stepHead;
        private DevExpress.XtraBars.BarStaticItem stepInfo;
        private DevExpress.XtraBars.BarEditItem stepProgress;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar progressBarRepository;
        /// <summary>
        /// Start and Erase are internal, so other code in the assembly can reach them directly.
        /// </summary>
        internal DevExpress.XtraBars.BarButtonItem StartButton;
        private DevExpress.XtraBars.BarButtonItem StopButton;
        internal DevExpress.XtraBars.BarButtonItem EraseButton;
        private ListBoxControl logList;
        private BarStaticItem firmwareValue;
    }
}
