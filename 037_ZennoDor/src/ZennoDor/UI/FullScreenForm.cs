/*
 * Shows application content full screen in one of two modes, then hands it back when the form
 * hides. LoadModules moves module content controls into this form's dock panels and turns floating
 * panels into tabbed documents. SwitchMapControl instead moves the children of a
 * ClassicMapControl's four panels into this form's own map control, copying its layout settings
 * and splitter sizes. The windowed flag records which mode was entered last.
 * FullScreenForm_VisibleChanged reads that flag when the form hides and runs the matching restore
 * path, putting controls back and showing the main window again.
 */
namespace ZennoDor.UI
{
    using GarraTix.UI;
    using ZennoDor.UI.Classes;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.Utils.Extensions;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraBars.Docking.Helpers;
    using DevExpress.XtraBars.Docking2010.Base;
    using DevExpress.XtraBars.Docking2010.Views;
    using DevExpress.XtraBars.Docking2010.Views.NativeMdi;
    using DevExpress.XtraBars.Docking2010.Views.Tabbed;
    using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class FullScreenForm : XtraForm, ILayoutProvider
    {
        /// <summary>
        /// Holds the caption of the tabbed document to activate. CloseForm sets it to the active
        /// document's caption, and UpdateMaximizeActiveDocument uses it to pick the document again
        /// after LoadModules.
        /// </summary>
        public string MaximizeActiveDocumentCaption;

        /// <summary>
        /// Distinct owner modules of the captions passed to LoadModules; when the form hides, their
        /// ModuleCaptions are walked to return content controls to the main window.
        /// </summary>
        private List<InstalledModule> installedModules;
        private List<DockPanel> moduleDockPanels;
        /// <summary>
        /// The map control whose panel contents were moved here by SwitchMapControl; null until
        /// that first call, and each sync method returns early while it is null.
        /// </summary>
        private ClassicMapControl sourceMapControl;
        /// <summary>
        /// Whether the main window's globalSplitGroup was visible before SwitchMapControl hid it,
        /// so the hide path restores that group rather than fsSplitGroup.
        /// </summary>
        private bool globalSplitGroupVisible;
        private bool isWindowed;
        /// <summary>
        /// When true, the main window stays visible while this form is shown and is not re-shown on
        /// hide; only SwitchMapControl can set it, while LoadModules clears it.
        /// </summary>
        private bool keepMainFormVisible;
        private System.ComponentModel.IContainer components;
        protected internal CustomDockManager dockManager;
        private ClassicMapControl mControl;
        private DevExpress.XtraBars.Docking2010.Views.WindowsUI.WindowsUIView windowsUIView;
        private DevExpress.XtraBars.Docking2010.Views.NativeMdi.NativeMdiView nativeMdiView;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager;

        /// <summary>
        /// Setting true hides every dock panel and fills the form with mControl (map mode). Setting
        /// false shows every panel and hides mControl (module mode).
        /// </summary>
        private bool windowed
        {
            get => isWindowed;
            set
            {
                isWindowed = value;
                if (value)
                {
                    foreach (DockPanel dockPanel in dockManager.Panels)
                        dockPanel.Visible = false;
                    mControl.Dock = DockStyle.Fill;
                    mControl.Visible = true;
                }
                else
                {
                    foreach (DockPanel dockPanel in dockManager.Panels)
                        dockPanel.Visible = true;
                    mControl.Visible = false;
                }
            }
        }

        public FullScreenForm()
        {
            InitializeComponent();
            // Reads the icon from AppBootstrap.MainWindow, so the main window must already exist
            // when this form is constructed.
            Icon = AppBootstrap.MainWindow.Icon;
            mControl.toolBar.Visible= false;
        }

        /// <summary>
        /// Order matters: controls are placed first, empty panels are dropped, then docking is
        /// arranged, floating panels become tabs, and options are applied, all between BeginUpdate
        /// and EndUpdate so the dock manager lays out once.
        /// </summary>
        internal void LoadModules(List<ModuleCaption> captions, List<DockPanel> dockPanels)
        {
            windowed = false;
            installedModules = captions.Select(m => m.OwnerModule).Distinct().ToList();
            moduleDockPanels = dockPanels;
            keepMainFormVisible = false;
            dockManager.BeginUpdate();
            foreach (ModuleCaption caption in captions)
            {
                ModuleControl control = caption.ContentControl;
                // Reparents the content to this form first; it is then added to its dock panel, or
                // to a new floating panel if the caption has none yet.
                control.Parent = this;
                // If the module has no dock panel yet, create a new dock panel
                // and paste the module control to it.
                if (caption.PanelControl != null)
                {
                    caption.PanelControl.Controls.Add(control);
                }
                else
                {
                    DockPanel panel = dockManager.AddPanel(DockingStyle.Float);
                    panel.Controls.Add(control);
                    caption.PanelControl = panel;
                }
                caption.PanelControl.Text = caption.Caption;

                DockPanel p;
                // Only dock-panel hosts get these options; a PanelControl of another type keeps
                // its own settings.
                if ((p = caption.PanelControl as DockPanel) != null)
                {
                    p.Options.FloatOnDblClick = false;
                    p.Options.ShowMaximizeButton = false;
                    p.TabsPosition = TabsPosition.Top;
                }
            }
            // Необходимо удалить панели, не содержащие элементы управления 
            var panels = new List<DockPanel>();
            // Marks a panel for removal when its first child (the module control) has no children
            // of its own. Panels with no controls at all are kept. Removal is deferred to a second
            // loop so dockManager.Panels is not changed while it is being enumerated.
            foreach (DockPanel panel in dockManager.Panels)
            {
                if (panel.Controls.Count > 0)
                {
                    if (panel.Controls[0].Controls.Count == 0)
                    {
                        panels.Add(panel);
                    }
                }
            }
            foreach (var panel in panels)
            {
                dockManager.RemovePanel(panel);
            }
            AppBootstrap.ArrangeModuleDocking(dockManager, installedModules, AppBootstrap.MainWindow.PanelSettings.showCaptions, true);
            // Every panel still floating after ArrangeModuleDocking is docked as a tabbed
            // document.
            tabbedStateToNormal();
            refreshShowCaptionsDragAndDrop();
            UpdateAutoHidingButtonState();
            dockManager.EndUpdate();
            // A 1 ms timer defers document activation until the message loop runs after this
            // layout pass. The handler stops the timer on its first tick, so it fires only once.
            Timer timer = new Timer {Interval = 1};
            timer.Tick += UpdateMaximizeActiveDocument;
            timer.Start();
        }

        /// <summary>
        /// UpdateMaximizeActiveDocument
        /// Метод актуализирует состояние на форме в соотвтествии с теми окнами, которые
        /// отображались до переключения на полноэкранный режим. И в конечном итоге
        /// выбирается активным то окно, которое отображалось в последний момент до 
        /// включения полноэкранного режима.
        /// </summary>
        private void UpdateMaximizeActiveDocument(object sender, EventArgs e)
        {
            var s = sender as Timer;
            if (sender is Timer)
                (s).Stop();
            // Matches by caption equality, so a null MaximizeActiveDocumentCaption matches only a
            // document whose caption is null. When nothing matches, the active document is left
            // unchanged.
            var document = tabbedView.Documents.FirstOrDefault(x => x.Caption == MaximizeActiveDocumentCaption);
            if (document != null)
            {
                if (document.Control == null)
                {
                    return;
                }
                tabbedView.ActivateDocument(document.Control);
                document.Control.Focus();
            }
        }

        /// <summary>
        /// Scales the map/graph split by the source's ratio. For example, a source map of 120 with
        /// a graph of 80 (200 in total), applied to a local total of 400, gives a map height of
        /// round(400 × 120 / 200) = 240.
        /// </summary>
        internal void SyncHeightsToFullScreen()
        {
            if (sourceMapControl == null)
                return;
            if (sourceMapControl.graphControlItem.Visibility == LayoutVisibility.Always)
            {
                double targetHeight = mControl.mapControlItem.Height + mControl.graphControlItem.Height;
                double sourceHeight = sourceMapControl.mapControlItem.Height + sourceMapControl.graphControlItem.Height;
                mControl.mapControlItem.Height =
                    (int)Math.Round(targetHeight * sourceMapControl.mapControlItem.Height / sourceHeight);
            }
            if (sourceMapControl.ivControlItem.Visibility == LayoutVisibility.Always)
                mControl.ivControlItem.Width = sourceMapControl.ivControlItem.Width;
            if (sourceMapControl.ihControlItem.Visibility != LayoutVisibility.Always)
                return;
            // Gives the main item what is left after the splitter and the source's lower item. For
            // example, 600 − 5 − 150 = 445; if MinSize.Height is 500, the height is raised to 500.
            int height = mControl.mControlGroup.Height -
                mControl.ihSplitter.Height - sourceMapControl.ihControlItem.Height;
            if (height < mControl.mControlItem.MinSize.Height)
                height = mControl.mControlItem.MinSize.Height;
            mControl.mControlItem.Height = height;
        }

        /// <summary>
        /// Mirrors SyncHeightsToFullScreen in the other direction, copying this form's sizes into
        /// the source control. Visibility is checked on mControl here, because that is where the
        /// user may have changed it.
        /// </summary>
        internal void SyncHeightsToNormal()
        {
            if (sourceMapControl == null)
                return;
            if (mControl.graphControlItem.Visibility == LayoutVisibility.Always)
            {
                double targetHeight = mControl.mapControlItem.Height + mControl.graphControlItem.Height;
                double sourceHeight = sourceMapControl.mapControlItem.Height + sourceMapControl.graphControlItem.Height;
                sourceMapControl.mapControlItem.Height =
                    (int)Math.Round(sourceHeight * mControl.mapControlItem.Height / targetHeight);
            }
            if (mControl.ivControlItem.Visibility == LayoutVisibility.Always)
                sourceMapControl.ivControlItem.Width = mControl.ivControlItem.Width;
            if (mControl.ihControlItem.Visibility != LayoutVisibility.Always)
                return;
            int height = sourceMapControl.mControlGroup.Height -
                sourceMapControl.ihSplitter.Height - mControl.ihControlItem.Height;
            if (height < sourceMapControl.mControlItem.MinSize.Height)
                height = sourceMapControl.mControlItem.MinSize.Height;
            sourceMapControl.mControlItem.Height = height;
        }

        internal void SwitchMapControl(ClassicMapControl sourceControl, bool keepMainFormVisible)
        {
            windowed = true;
            sourceMapControl = sourceControl;
            this.keepMainFormVisible = keepMainFormVisible;
            // The left or below layout is clicked every time. The indicator and chart toggles are
            // clicked only when their states differ, so each ends in the source's state.
            if (sourceControl.leftCheckItem.Checked)
                mControl.leftCheckItem.PerformClick();
            else
                mControl.belowCheckItem.PerformClick();
            if (mControl.showIndicatorsButton.Checked != sourceControl.showIndicatorsButton.Checked)
                mControl.showIndicatorsButton.PerformClick();
            if (mControl.showChartsButton.Checked != sourceControl.showChartsButton.Checked)
                mControl.showChartsButton.PerformClick();
            // Sizes are synced while both controls still hold their own content, before the
            // children move.
            SyncHeightsToFullScreen();
            // Контролы переносятся между ClassicMapControl-ролами
            if (sourceControl.mPanel.Controls.Count > 0)
            {
                var panel = sourceControl.mPanel.Controls[0];
                sourceControl.mPanel.Controls.Remove(panel);
                mControl.mPanel.Controls.Add(panel);
            }
            if (sourceControl.iPanel.Controls.Count > 0)
            {
                var panel = sourceControl.iPanel.Controls[0];
                sourceControl.iPanel.Controls.Remove(panel);
                mControl.iPanel.Controls.Add(panel);
            }
            if (sourceControl.graphPanel.Controls.Count > 0)
            {
                var panel = sourceControl.graphPanel.Controls[0];
                sourceControl.graphPanel.Controls.Remove(panel);
                mControl.graphPanel.Controls.Add(panel);
            }
            if (sourceControl.playerPanel.Controls.Count > 0)
            {
                var panel = sourceControl.playerPanel.Controls[0];
                sourceControl.playerPanel.Controls.Remove(panel);
                mControl.playerPanel.Controls.Add(panel);
            }
            // Records the visibility first, because the next two lines set both groups to Never.
            globalSplitGroupVisible =
                AppBootstrap.MainWindow.ClassicControlHost.globalSplitGroup.Visibility == LayoutVisibility.Always;
            AppBootstrap.MainWindow.ClassicControlHost.fsSplitGroup.Visibility = LayoutVisibility.Never;
            AppBootstrap.MainWindow.ClassicControlHost.globalSplitGroup.Visibility = LayoutVisibility.Never;
            mControl.BringToFront(); // Чтобы кнопки ИС не загораживали графики и список событий
        }

        private void tabbedStateToNormal()
        {
            // Allows tabbed docking first, since a floating panel can be docked as a tabbed
            // document only when that option is on.
            dockManager.Panels.Where(x => x.Dock == DockingStyle.Float).ForEach(panel =>
            {
                panel.Options.AllowDockAsTabbedDocument = true;
                panel.DockedAsTabbedDocument = true;
            });
        }

        internal virtual void refreshShowCaptionsDragAndDrop()
        {
            // Docking to any side or as a tab is allowed only when both drag-and-drop and captions
            // are on; floating is allowed exactly when docking is not.
            var allow = AppBootstrap.MainWindow.PanelSettings.dragAndDrop && AppBootstrap.MainWindow.PanelSettings.showCaptions;
            foreach (CustomDockPanel panel in dockManager.Panels)
            {
                panel.Options.ShowCloseButton = false;
                panel.ShowCaption = AppBootstrap.MainWindow.PanelSettings.showCaptions;
                panel.Options.AllowDockAsTabbedDocument = allow;
                panel.Options.AllowDockBottom = allow;
                panel.Options.AllowDockFill = allow;
                panel.Options.AllowDockLeft = allow;
                panel.Options.AllowDockRight = allow;
                panel.Options.AllowDockTop = allow;
                panel.Options.AllowFloating = !allow;
            }
        }
        /// <summary>
        /// With both settings on, any drag goes ahead. Otherwise a drag is cancelled unless the
        /// panel is floating and its float form is not hosted as a tabbed document.
        /// </summary>
        private void DockingDisabler_StartDocking(object sender, DockPanelCancelEventArgs e)
        {
            if (AppBootstrap.MainWindow.PanelSettings.showCaptions && AppBootstrap.MainWindow.PanelSettings.dragAndDrop)
                return;
            var panel = e.Panel;
            e.Cancel = panel.Dock != DockingStyle.Float || tabbedView.Documents.Any(x => x.Control == panel.FloatForm);
        }

        private void UpdateAutoHidingButtonState()
        {
            // Sets the manager-wide option and then each panel's option to the same value.
            dockManager.DockingOptions.ShowAutoHideButton = AppBootstrap.MainWindow.PanelSettings.autoHiding;
            foreach (DockPanel panel in dockManager.Panels)
            {
                panel.Options.ShowAutoHideButton = AppBootstrap.MainWindow.PanelSettings.autoHiding;
            }
        }

        #region Event Handlers

        private void FullScreenForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            char keyChar = e.KeyChar;
            // KeyPreview is set in InitializeComponent, so Escape is seen here even when a child
            // control has focus.
            if (keyChar == (char) Keys.Escape)
                CloseForm();
        }

        private void FullScreenForm_KeyUp(object sender, KeyEventArgs e)
        {
            Keys keyData = e.KeyCode;
            if (keyData == Keys.F11)
                CloseForm();
        }

        /// <summary>
        /// Saves the active document's caption and passes it to the main window before hiding.
        /// Hiding raises VisibleChanged, which restores the controls.
        /// </summary>
        private void CloseForm()
        {
            MaximizeActiveDocumentCaption = AppBootstrap.FullScreenWindow.GetActiveDocumentCaption();
            AppBootstrap.MainWindow.ActivePanelText = MaximizeActiveDocumentCaption;
            Visible = false;
        }

        private void FullScreenForm_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                // Showing and hiding the main window are paired through keepMainFormVisible, which
                // is left untouched during the visible period.
                if (!keepMainFormVisible)
                    AppBootstrap.MainWindow.Visible = false;
                var form = AppBootstrap.MainWindow;
                if (form != null)
                {
                    form.ShowFooterCheckItem.Checked = true;
                    form.ShowGridCheckItem.Checked = true;
                }
            }
            else
            {
                // The windowed flag chooses the restore path: map-panel children go back to
                // sourceMapControl, or module content goes back to the main window.
                if (windowed)
                {
                    SyncHeightsToNormal();
                    // Контролы переносятся между ClassicMapControl-ролами
                    if (mControl.mPanel.Controls.Count > 0)
                    {
                        var panel = mControl.mPanel.Controls[0];
                        mControl.mPanel.Controls.Remove(panel);
                        sourceMapControl.mPanel.Controls.Add(panel);
                    }
                    if (mControl.iPanel.Controls.Count > 0)
                    {
                        var iPanel = mControl.iPanel.Controls[0];
                        mControl.iPanel.Controls.Remove(iPanel);
                        sourceMapControl.iPanel.Controls.Add(iPanel);
                    }
                    if (mControl.graphPanel.Controls.Count > 0)
                    {
                        var graphPanel = mControl.graphPanel.Controls[0];
                        mControl.graphPanel.Controls.Remove(graphPanel);
                        sourceMapControl.graphPanel.Controls.Add(graphPanel);
                    }
                    if (mControl.playerPanel.Controls.Count > 0)
                    {
                        var playerPanel = mControl.playerPanel.Controls[0];
                        mControl.playerPanel.Controls.Remove(playerPanel);
                        sourceMapControl.playerPanel.Controls.Add(playerPanel);
                    }
                    // Only one group is made visible again: globalSplitGroup if it was visible
                    // before, otherwise fsSplitGroup.
                    if (globalSplitGroupVisible)
                        AppBootstrap.MainWindow.ClassicControlHost.globalSplitGroup.Visibility = LayoutVisibility.Always;
                    else
                        AppBootstrap.MainWindow.ClassicControlHost.fsSplitGroup.Visibility = LayoutVisibility.Always;
                }
                else
                {
                    foreach (var module in installedModules)
                    {
                        if (module.ModuleCaptions != null)
                        {
                            foreach (var caption in module.ModuleCaptions)
                            {
                                caption.ContentControl.Parent = AppBootstrap.MainWindow;
                                // Content whose CaptionControl is not a DockPanel is reparented to
                                // the main window but not added to any panel.
                                var panel = caption.CaptionControl as DockPanel;
                                panel?.Controls.Add(caption.ContentControl);
                            }
                        }
                    }
                    // Shows every dock panel passed to LoadModules again.
                    foreach (var panel in moduleDockPanels)
                        panel.Visible = true;
                }
                if (!keepMainFormVisible)
                    AppBootstrap.MainWindow.Visible = true;
                var form = AppBootstrap.MainWindow;
                if (form != null)
                {
                    form.ShowFooterCheckItem.Checked = false;
                    form.ShowGridCheckItem.Checked = false;
                }
            }
        }

        private void FullScreenForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseReason closeReason = e.CloseReason;
            if (closeReason == CloseReason.UserClosing)
            {
                // A user close is turned into a hide, so the form instance is kept and
                // VisibleChanged runs the restore. Closes for any other reason go ahead.
                e.Cancel = true;
                Hide();
            }
        }
        #endregion

        #region Methods
        public string GetLayoutString()
        {
            // Returns the bytes from ModuleStoreExtensions.AddLayout for this dock manager and
            // tabbed view, encoded as a Base64 string.
            return Convert.ToBase64String(ModuleStoreExtensions.AddLayout(dockManager, tabbedView).ToArray());
        }

        public string GetActiveDocumentCaption()
        {
            // Returns null when there is no tabbed view or no active document.
            if (tabbedView == null)
                return null;

            BaseDocument doc = tabbedView.ActiveDocument;
            return doc == null ? null : doc.Caption;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The components container was given the dock manager and all three views when they
            // were created, so disposing it disposes them too.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each component's settings are applied between BeginInit and EndInit calls. The document
        /// manager uses this form as its MDI parent, which requires IsMdiContainer, and tabbedView
        /// is its default view.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            dockManager = new CustomDockManager(components);
            mControl = new ClassicMapControl();
            windowsUIView = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.WindowsUIView(components);
            nativeMdiView = new DevExpress.XtraBars.Docking2010.Views.NativeMdi.NativeMdiView(components);
            tabbedView = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(components);
            documentManager = new DevExpress.XtraBars.Docking2010.DocumentManager(components);
            ((ISupportInitialize)dockManager).BeginInit();
            ((ISupportInitialize)windowsUIView).BeginInit();
            ((ISupportInitialize)nativeMdiView).BeginInit();
            ((ISupportInitialize)tabbedView).BeginInit();
            ((ISupportInitialize)documentManager).BeginInit();
            SuspendLayout();
            // 
            // dockManager
            // 
            dockManager.DockingOptions.FloatOnDblClick = false;
            dockManager.DockingOptions.HidePanelsImmediately = HidePanelsImmediatelyMode.Always;
            dockManager.DockingOptions.ShowMaximizeButton = false;
            dockManager.Form = this;
            dockManager.SerializationOptions.RestoreDockPanelsText = false;
            dockManager.TopZIndexControls.AddRange(new string[]
            {
                ResourceStrings.Decrypt("", 61798),
                ResourceStrings.Decrypt("", 60690),
                ResourceStrings.Decrypt("", 60389),
                ResourceStrings.Decrypt("", 63132),
                ResourceStrings.Decrypt("", 59482),
                ResourceStrings.Decrypt("", 60027),
                ResourceStrings.Decrypt("", 60651)
            });
            dockManager.ValidateFloatFormChildrenOnDeactivate = false;
            dockManager.StartDocking += DockingDisabler_StartDocking;
            // 
            // mControl
            // 
            mControl.Location = new Point(42, 35);
            mControl.Margin = new Padding(4, 3, 4, 3);
            mControl.Name = ResourceStrings.Decrypt("", 60629);
            mControl.Size = new Size(339, 189);
            mControl.TabIndex = 1;
            // 
            // documentManager
            // 
            documentManager.MaxThumbnailCount = 0;
            documentManager.MdiParent = this;
            documentManager.View = tabbedView;
            documentManager.ViewCollection.AddRange(new BaseView[] { tabbedView, nativeMdiView, windowsUIView });
            // 
            // FullScreenForm
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(441, 262);
            Controls.Add(mControl);
            FormBorderStyle = FormBorderStyle.None;
            IsMdiContainer = true;
            KeyPreview = true;
            Name = ResourceStrings.Decrypt("", 60173);
            StartPosition = FormStartPosition.Manual;
            WindowState = FormWindowState.Maximized;
            FormClosing += FullScreenForm_FormClosing;
            VisibleChanged += FullScreenForm_VisibleChanged;
            KeyPress += FullScreenForm_KeyPress;
            KeyUp += FullScreenForm_KeyUp;
            ((ISupportInitialize)dockManager).EndInit();
            ((ISupportInitialize)windowsUIView).EndInit();
            ((ISupportInitialize)nativeMdiView).EndInit();
            ((ISupportInitialize)tabbedView).EndInit();
            ((ISupportInitialize)documentManager).EndInit();
            ResumeLayout(false);
        }
    }
}
