/*
 * Hosts module views full screen in a borderless, maximized MDI form, in one of two modes. In dock
 * mode, ApplyModuleLayout moves each module view into a dock panel and pins the floating panels as
 * tabbed documents. A one-tick timer then activates the document whose caption is in
 * MaximizeActiveDocumentCaption. In frame mode, SwitchMapControl copies sizes and toggle states
 * from a map control in the main window and moves that control's panel contents into this form's
 * own map control. Hiding the form through Esc, F11 or a user close runs VisibleChanged, which
 * uses showingFrame to choose which contents to hand back and shows the main window again unless
 * keepMainFormVisible is set.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraLayout.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI
{
    public partial class FullScreenForm: DevExpress.XtraEditors.XtraForm, ILayoutProvider
    {
        #region -- Variables --
        /// <summary>
        /// Set by ApplyModuleLayout to the distinct owner modules of the applied captions; on hide
        /// in dock mode their CaptionItems are walked to return module views to the main window.
        /// </summary>
        List<ZennoDor.UI.Classes.InstalledModule> installedModules;
        /// <summary>
        /// Panels supplied by the caller of ApplyModuleLayout; they are made visible again when the
        /// form hides in dock mode.
        /// </summary>
        List<DockPanel> maximizedDocuments;
        /// <summary>
        /// Main-window map control lent to this form by SwitchMapControl; both layout-copy methods
        /// do nothing while it is null.
        /// </summary>
        ClassicMapControl mainMapControl;
        /// <summary>
        /// Records whether the top groups list item was visible before SwitchMapControl hid both
        /// groups list items, so the hide path re-shows the right one.
        /// </summary>
        bool classicAutomationsPanelIsVisible;
        bool showing;
        /// <summary>
        /// When true, showing or hiding this form leaves the main window's visibility untouched.
        /// </summary>
        bool keepMainFormVisible;
        /// <summary>
        /// Setting true hides every dock panel and makes the map control fill the form; setting
        /// false shows the panels and hides the map. The stored value later decides which restore
        /// path VisibleChanged takes.
        /// </summary>
        bool showingFrame {
            get { return showing; }
            set {
                showing = value;
                if(value) {
                    foreach(DockPanel panel in dockManager.Panels) //hide from FullScreenForm
                        panel.Visible = false;
                    classicMapControl.Dock = DockStyle.Fill;
                    classicMapControl.Visible = true;
                }
                else {
                    foreach(DockPanel panel in dockManager.Panels)
                        panel.Visible = true; //make visible from FullScreenFom
                    classicMapControl.Visible = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// Reuses the main window's icon and hides the map control's toolbar, so the full-screen
        /// map shows without it.
        /// </summary>
        public FullScreenForm()
        {
            InitializeComponent();
            this.Icon = AppBootstrap.MainWindow.Icon;
            classicMapControl.toolBar.Visible = false;
        }

        #region -- Public metods --
        /// <summary>
        /// Reparents every module view into a panel. A document that already has a PanelControl
        /// reuses it; otherwise a new floating DockPanel is created and stored back into the
        /// document, so the next call reuses it. Every panel gets the caption and top tabs, with no
        /// maximize button and no float on double-click.
        /// </summary>
        internal void ApplyModuleLayout(List<ModuleCaption> documentsFromScheme, List<DockPanel> maximizedPanels)
        {
            showingFrame = false;
            // For example, three captions owned by two modules give two entries.
            installedModules = documentsFromScheme.Select(d => d.OwnerModule).Distinct().ToList();
            maximizedDocuments = maximizedPanels;
            keepMainFormVisible = false;
            dockManager.BeginUpdate();
            foreach(var document in documentsFromScheme) {
                var ctrl = document.ModuleView;
                ctrl.Parent = this;

                if(document.PanelControl != null)
                    document.PanelControl.Controls.Add(ctrl);
                else {
                    DockPanel dp = dockManager.AddPanel(DockingStyle.Float);
                    dp.Controls.Add(ctrl);
                    document.PanelControl = dp;
                }
                document.PanelControl.Text = document.Caption;
                if(document.PanelControl is DockPanel panel) {
                    panel.Options.FloatOnDblClick = false;
                    panel.Options.ShowMaximizeButton = false;
                    panel.TabsPosition = DevExpress.XtraBars.Docking.TabsPosition.Top;
                }
            }
            // Removes panels whose first child holds no controls of its own; panels with no
            // children at all stay. The panels are collected first so the Panels collection is not
            // changed while it is being enumerated.
            List<DockPanel> emptyPanels = new List<DockPanel>();
            foreach(DockPanel panel in dockManager.Panels) {
                if(panel.Controls.Count > 0)
                if(panel.Controls[0].Controls.Count == 0) //has control is dockanel
                    emptyPanels.Add(panel);
            }
            foreach(var panel in emptyPanels)
                dockManager.RemovePanel(panel);
            // Options are loaded before pinning and the drag-and-drop refreshes, so those settings
            // are applied last, inside the same BeginUpdate/EndUpdate batch.
            AppBootstrap.LoadDockManagerOptions(dockManager, installedModules,
                AppBootstrap.MainWindow.PanelSettings.showCaptions,  
                true);
            pinTabbedView();
            refreshShowCaptionsDragAndDrop();
            refreshDockPanelsDragAndDrop();
            dockManager.EndUpdate();
			// A 1 ms timer puts off activation until queued layout messages have been processed;
			// the handler stops the timer on its first tick.
			Timer t = new Timer { Interval = 1 };
			t.Tick += windowsUIView_ActivatingDocument;
			t.Start();
        }

        /// <summary>
        /// Also callable with a non-timer sender. It returns quietly when no tabbed document has
        /// the saved caption or the match has no control.
        /// </summary>
        private void windowsUIView_ActivatingDocument(object sender, EventArgs e)
        {
            if(sender is Timer tmr)
                tmr.Stop();

			var doc = tabbedView.Documents.FirstOrDefault(d => d.Caption == MaximizeActiveDocumentCaption);
            if(doc?.Control == null)
                return;
            tabbedView.ActivateDocument(doc.Control);
            doc.Control.Focus();
        }

        /// <summary>
        /// Matches this form's map to the main map. The map/graph split keeps the source's
        /// proportion of the local total. For example, a local total of 400 with a source map of
        /// 120 and graph of 80 gives round(400*120/200) = 240.
        /// </summary>
        internal void CopyLayoutToFullScreen()
        {
            if(mainMapControl is null)
                return;
            if(mainMapControl.graphControlItem.Visibility == LayoutVisibility.Always)
            {
                double mapControlItemHeight = classicMapControl.mapControlItem.Height +
                                              classicMapControl.graphControlItem.Height;
                double sourceHeight = mainMapControl.mapControlItem.Height +
                                      mainMapControl.graphControlItem.Height;
                classicMapControl.mapControlItem.Height = (int)Math.Round(mapControlItemHeight *
                                                                          mainMapControl.mapControlItem.Height /
                                                                          sourceHeight);
            }
            // The indicator width is copied as is, not scaled.
            if(mainMapControl.ivControlItem.Visibility == LayoutVisibility.Always)
                classicMapControl.ivControlItem.Width =
                    mainMapControl.ivControlItem.Width;

            // The remaining height goes to mControlItem, clamped to its minimum. For example,
            // group 500, splitter 5 and source ih 150 give 345, but a MinSize height of 400 makes
            // it 400.
            if(mainMapControl.ihControlItem.Visibility == LayoutVisibility.Always)
            {
                var mControlItemHeight = (classicMapControl.mControlGroup.Height -
                    classicMapControl.ihSplitter.Height - mainMapControl.ihControlItem.Height);
                if(mControlItemHeight < classicMapControl.mControlItem.MinSize.Height)
                    mControlItemHeight =
                        classicMapControl.mControlItem.MinSize.Height;
                classicMapControl.mControlItem.Height = mControlItemHeight;
            }
        }

        /// <summary>
        /// Mirror of CopyLayoutToFullScreen: visibility is tested on this form's items, and the
        /// ratio is taken from this form and applied to the main control's total height.
        /// </summary>
        internal void CopyLayoutFromFullScreen()
        {
            if(mainMapControl is null)
                return;
            if(classicMapControl.graphControlItem.Visibility == LayoutVisibility.Always)
            {
                double mapControlItemHeight = classicMapControl.mapControlItem.Height +
                                              classicMapControl.graphControlItem.Height;
                double targetHeight = mainMapControl.mapControlItem.Height +
                                      mainMapControl.graphControlItem.Height;
                mainMapControl.mapControlItem.Height = (int)Math.Round(
                    targetHeight * classicMapControl.mapControlItem.Height / mapControlItemHeight);
            }
            if(classicMapControl.ivControlItem.Visibility == LayoutVisibility.Always)
                mainMapControl.ivControlItem.Width =
                    classicMapControl.ivControlItem.Width;

            if(classicMapControl.ihControlItem.Visibility == LayoutVisibility.Always)
            {
                var mControlItemHeight = (mainMapControl.mControlGroup.Height -
                    mainMapControl.ihSplitter.Height - classicMapControl.ihControlItem.Height);
                if(mControlItemHeight < mainMapControl.mControlItem.MinSize.Height)
                    mControlItemHeight =
                        mainMapControl.mControlItem.MinSize.Height;
                mainMapControl.mControlItem.Height = mControlItemHeight;
            }
        }

        /// <summary>
        /// The order matters. showingFrame hides the dock panels first. The orientation and show
        /// toggles are synced by PerformClick, so the map's own handlers rearrange its layout
        /// before CopyLayoutToFullScreen reads item sizes. Then the first child of each of four
        /// panels is moved over.
        /// </summary>
        internal void SwitchMapControl(ClassicMapControl cmc, bool keepMainFormVisible)
        {
            showingFrame = true;

            mainMapControl = cmc;
            this.keepMainFormVisible = keepMainFormVisible;

            classicMapControl.BringToFront();

            if(cmc.leftCheckItem.Checked)
                classicMapControl.leftCheckItem.PerformClick();
            else
                classicMapControl.belowCheckItem.PerformClick();

            // A click flips the state, so it is performed only when the two buttons differ.
            if(classicMapControl.showIndicatorsButton.Checked != cmc.showIndicatorsButton.Checked)
                classicMapControl.showIndicatorsButton.PerformClick();
            if(classicMapControl.showChartsButton.Checked != cmc.showChartsButton.Checked)
                classicMapControl.showChartsButton.PerformClick();

            CopyLayoutToFullScreen();

            // Each move removes the control from the source panel before adding it here; only the
            // first child of each panel moves.
            if(cmc.mPanel.Controls.Count > 0)
            {
                Control parentControl = cmc.mPanel.Controls[0];
                cmc.mPanel.Controls.Remove(parentControl);
                classicMapControl.mPanel.Controls.Add(parentControl);
            } 

            if(cmc.iPanel.Controls.Count > 0)
            {
                Control indicators = cmc.iPanel.Controls[0];
                cmc.iPanel.Controls.Remove(indicators);
                classicMapControl.iPanel.Controls.Add(indicators);
            }

            if(cmc.graphPanel.Controls.Count > 0)
            {
                Control chart = cmc.graphPanel.Controls[0];
                cmc.graphPanel.Controls.Remove(chart);
                classicMapControl.graphPanel.Controls.Add(chart);
            }

            
            if(cmc.playerPanel.Controls.Count > 0)
            {
                Control player = cmc.playerPanel.Controls[0];
                cmc.playerPanel.Controls.Remove(player);
                classicMapControl.playerPanel.Controls.Add(player);
            }

            // Both groups list items in the main window are hidden while the map is shown here;
            // the earlier state is kept for restore.
            classicAutomationsPanelIsVisible = AppBootstrap.MainWindow.ClassicControlHost.groupsListItem.Visibility == LayoutVisibility.Always;
            AppBootstrap.MainWindow.ClassicControlHost.groupsListLeftItem.Visibility = LayoutVisibility.Never;
            AppBootstrap.MainWindow.ClassicControlHost.groupsListItem.Visibility = LayoutVisibility.Never;
        }
        #endregion

        #region -- Event handlers --
        /// <summary>
        /// Lets every floating panel dock as a tabbed document, then docks it that way.
        /// </summary>
        private void pinTabbedView()
        {
            foreach(var panel in this.dockManager.Panels.Where(p => p.Dock == DockingStyle.Float))
            {
                panel.Options.AllowDockAsTabbedDocument = true;
                panel.DockedAsTabbedDocument = true;
            }
        }

        /// <summary>
        /// Docking in every direction is allowed only when the dragAndDrop setting is false and
        /// captions are shown. Floating is allowed exactly when docking is not, and close buttons
        /// are always hidden.
        /// </summary>
        internal virtual void refreshShowCaptionsDragAndDrop()
        {
            var dragAndDropEnabled = !AppBootstrap.MainWindow.PanelSettings.dragAndDrop &&
                                            AppBootstrap.MainWindow.PanelSettings.showCaptions;
            foreach(CustomDockPanel panel in dockManager.Panels)
            {
                panel.Options.ShowCloseButton = false;
                panel.ShowCaption = AppBootstrap.MainWindow.PanelSettings.showCaptions;
                panel.Options.AllowDockAsTabbedDocument = dragAndDropEnabled;
                panel.Options.AllowDockBottom = dragAndDropEnabled;
                panel.Options.AllowDockFill = dragAndDropEnabled;
                panel.Options.AllowDockLeft = dragAndDropEnabled;
                panel.Options.AllowDockRight = dragAndDropEnabled;
                panel.Options.AllowDockTop = dragAndDropEnabled;
                panel.Options.AllowFloating = !dragAndDropEnabled;
            }
        }

        /// <summary>
        /// With captions and drag-and-drop both on, docking is never cancelled. Otherwise a drag
        /// may start only from a floating panel whose float form is not already a tabbed document.
        /// </summary>
        private void dockManager_StartDocking(object sender, DockPanelCancelEventArgs e)
        {
            if(AppBootstrap.MainWindow.PanelSettings.showCaptions && AppBootstrap.MainWindow.PanelSettings.dragAndDrop)
                return;
            var panel = e.Panel;
            e.Cancel = panel.Dock != DockingStyle.Float || tabbedView.Documents.Any(d => d.Control == panel.FloatForm);
        }

        /// <summary>
        /// Applies the autoHiding setting to the manager and to each panel, so all panels match.
        /// </summary>
        void refreshDockPanelsDragAndDrop()
        {
            dockManager.DockingOptions.ShowAutoHideButton = AppBootstrap.MainWindow.PanelSettings.autoHiding;
            foreach (DockPanel panel in dockManager.Panels)
                panel.Options.ShowAutoHideButton = AppBootstrap.MainWindow.PanelSettings.autoHiding;
        }

        /// <summary>
        /// Esc saves the active tab's caption, then hides the form; the hide runs the restore in
        /// VisibleChanged.
        /// </summary>
        void FullScreenForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            var c = e.KeyChar;
            if (c == (char)Keys.Escape)
            {
                fullscreen();
                this.Visible = false;
            }
        }

        /// <summary>
        /// F11 does the same as Esc. KeyPreview, set in the designer, lets the form see keys before
        /// the focused child does.
        /// </summary>
        void FullScreenForm_KeyUp(object sender, KeyEventArgs e) {
            var key = e.KeyCode;
            if (key == Keys.F11)
            {
                fullscreen();
                this.Visible = false;
            }
        }

        /// <summary>
        /// Reads the caption through AppBootstrap.FullScreenWindow and mirrors it into the main
        /// window's SavedPanelText.
        /// </summary>
        private void fullscreen() {
            MaximizeActiveDocumentCaption = AppBootstrap.FullScreenWindow.GetActiveDocumentCaption();
            AppBootstrap.MainWindow.SavedPanelText = this.MaximizeActiveDocumentCaption;
        }

        /// <summary>
        /// On show, it hides the main window unless keepMainFormVisible is set and checks the
        /// navigator and status bar items. On hide, it restores contents by mode, shows the main
        /// window again and unchecks those items.
        /// </summary>
        void FullScreenForm_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                if (!keepMainFormVisible)
                    AppBootstrap.MainWindow.Visible = false;
                var mainForm = AppBootstrap.MainWindow;
                if (mainForm != null)
                {
                    mainForm.navigatorCheckItem.Checked = true;
                    mainForm.statusBarCheckItem.Checked = true;
                }
                return;
            }

            // Sizes are copied back before the controls move, while this form's items still
            // reflect the user's last layout.
            if (showingFrame)
            {
                CopyLayoutFromFullScreen();

                if (classicMapControl.mPanel.Controls.Count > 0)
                {
                    Control parentControl = classicMapControl.mPanel.Controls[0];
                    classicMapControl.mPanel.Controls.Remove(parentControl);
                    mainMapControl.mPanel.Controls.Add(parentControl);
                }

                if (classicMapControl.iPanel.Controls.Count > 0)
                {
                    Control indicators = classicMapControl.iPanel.Controls[0];
                    classicMapControl.iPanel.Controls.Remove(indicators);
                    mainMapControl.iPanel.Controls.Add(indicators);
                }

                if (classicMapControl.graphPanel.Controls.Count > 0)
                {
                    Control chart = classicMapControl.graphPanel.Controls[0];
                    classicMapControl.graphPanel.Controls.Remove(chart);
                    mainMapControl.graphPanel.Controls.Add(chart);
                }

                
                if (classicMapControl.playerPanel.Controls.Count > 0)
                {
                    Control player = classicMapControl.playerPanel.Controls[0];
                    classicMapControl.playerPanel.Controls.Remove(player);
                    mainMapControl.playerPanel.Controls.Add(player);
                }

                // Re-shows whichever groups list item was visible before SwitchMapControl hid
                // both.
                if (classicAutomationsPanelIsVisible)
                    AppBootstrap.MainWindow.ClassicControlHost.groupsListItem.Visibility = LayoutVisibility.Always;
                else
                    AppBootstrap.MainWindow.ClassicControlHost.groupsListLeftItem.Visibility = LayoutVisibility.Always;
            }
            else
            {
                // Returns each module view to the main window; a view is re-added to its
                // HostControl only when that host is a DockPanel.
                foreach (var document in installedModules)
                {
                    if (document.CaptionItems == null)
                        continue;
                    foreach (var doc in document.CaptionItems)
                    {
                        var ctrl = doc.ModuleView;
                        ctrl.Parent = AppBootstrap.MainWindow;
                        if (doc.HostControl is DockPanel panel)
                            panel.Controls.Add(ctrl);
                    }
                }
                foreach (DockPanel panel in maximizedDocuments)
                    panel.Visible = true;
            }
            if (!keepMainFormVisible)
                AppBootstrap.MainWindow.Visible = true;
            var form = AppBootstrap.MainWindow;
            if (form != null)
            {
                form.navigatorCheckItem.Checked = false;
                form.statusBarCheckItem.Checked = false;
            }
        }

        /// <summary>
        /// A user close is turned into a hide, so this instance is kept and reused. Closes for
        /// other reasons go through normally.
        /// </summary>
        void FullScreenForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            var reason = e.CloseReason;
            if (reason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
        #endregion

        #region -- ILayoutProvider implementation --
        /// <summary>
        /// Saves the dock manager and tabbed view layout together and returns the bytes as Base64
        /// text.
        /// </summary>
        public string GetLayoutString()
        {
            return Convert.ToBase64String(
                StoreExtensions.SaveDockLayout(dockManager, tabbedView).ToArray());
        }
        #endregion

        #region -- Public functions --
        /// <summary>
        /// Returns null when there is no tabbed view or no active document; otherwise the active
        /// tab's caption.
        /// </summary>
        public string GetActiveDocumentCaption()
        {
            if (tabbedView == null)
                return null;
            var document = tabbedView.ActiveDocument;
            if (document == null)
                return null;
            return document.Caption;
        }
        #endregion
    }
}
