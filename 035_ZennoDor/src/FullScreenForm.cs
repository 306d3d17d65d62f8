/*
 * Shows either a map view or a set of module panels in a borderless, maximized window over the
 * main form. One SetPreviousModules overload moves the module controls into dock panels of this
 * form. The overload taking a map control copies that map's layout and moves the content of its
 * four panels here. The fillingUp flag records which of the two modes is active. Hiding the form
 * by Escape, F11 or a user close runs form_VisibleChanged, which returns everything to its owner
 * and brings back the main form.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Docking2010.Views.NativeMdi;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraEditors;
using GarraTix;
#endregion

#pragma warning disable S3236
namespace ZennoDor
{
    /// <summary>
    /// Document filling form
    /// </summary>
    public class FullScreenForm : XtraForm
    {
        /// <summary>
        /// Saved by the SetPreviousModules overloads so form_VisibleChanged can return the moved
        /// controls. prevModules and prevAppPanels serve module mode, prevMapControl and
        /// prevShowMenu serve map mode, and prevTabbed is set by both.
        /// </summary>
        private List<InstalledModule> prevModules;
        private List<DockPanel> prevAppPanels;
        private ClassicMapControl prevMapControl;
        private bool prevShowMenu;
        private bool filling;
        private bool prevTabbed;
        
        public FullScreenForm()
        {
            InitializeComponent();
            Icon = Program.gMainForm.Icon;
            // The map shown in this form has its own full-screen button turned off.
            mapControl.fullScreenButton.Enabled = false;
        }
        
        /// <summary>
        /// Filling flag
        /// </summary>
        private bool fillingUp
        {
            get { return filling; }
            set {
                // True hides every dock panel and makes the map control fill the form; false shows
                // the panels and hides the map.
                filling = value;
                if (value)
                {
                    foreach (DockPanel panel in dockManager.Panels)
                        panel.Visible = false;
                    mapControl.Dock = DockStyle.Fill;
                    mapControl.Visible = true;
                }
                else
                {
                    foreach (DockPanel panel in dockManager.Panels)
                        panel.Visible = true;
                    mapControl.Visible = false;
                }
            }
        }

        /// <summary>
        /// Moves the module controls into the panels of this form
        /// </summary>
        /// <param name="modules">Installed modules</param>
        /// <param name="appPanels">Panels of the main form</param>
        internal void SetPreviousModules(List<InstalledModule> modules, List<DockPanel> appPanels)
        {
            // Module mode: panels are shown and the map is hidden. prevTabbed is cleared, so
            // showing the form in this mode hides the main form.
            fillingUp = false;
            prevModules = modules;
            prevAppPanels = appPanels;
            prevTabbed = false;
            // Paired with EndUpdate at the end, so all panel changes are applied as one update.
            dockManager.BeginUpdate();
            foreach (InstalledModule iModule in prevModules)
            {
                if (iModule.ModuleObjects != null)
                {
                    foreach (GivenModuleObject gmo in iModule.ModuleObjects)
                    {
                        ModuleControl mc = gmo.Module;
                        mc.OwnerForm = this;
                        DockPanel panel;
                        // A module's FullScreenControl is created once, as a floating panel, and
                        // reused on later calls, so each session puts the module back into the
                        // same panel.
                        if (gmo.FullScreenControl != null)
                            gmo.FullScreenControl.Controls.Add(mc);
                        else
                        {
                            DockPanel newPanel = dockManager.AddPanel(DockingStyle.Float);
                            newPanel.Controls.Add(mc);
                            gmo.FullScreenControl = newPanel;
                        }
                        // Caption is set for any kind of control; when the control is a dock
                        // panel, it is then replaced by the localized string looked up by TextKey.
                        gmo.FullScreenControl.Text = gmo.Caption;
                        panel = gmo.FullScreenControl as DockPanel;
                        if (panel != null)
                        {
                            panel.Text = Program.gMainForm.localizer.Language.Resources.GetString(gmo.TextKey);
                            panel.Options.FloatOnDblClick = false;
                            panel.Options.ShowCloseButton = false;
                            panel.TabsPosition = TabsPosition.Top;
                        }
                    }
                }
            }
            // Panels whose first child holds no controls are collected into a separate list,
            // because removing them while walking dockManager.Panels would change the collection
            // being enumerated.
            List<DockPanel> panels = new List<DockPanel>();
            foreach (DockPanel panel in dockManager.Panels)
                if (panel.Controls.Count > 0)
                    if (panel.Controls[0].Controls.Count == 0)
                        panels.Add(panel);
            foreach (DockPanel panel in panels)
                dockManager.RemovePanel(panel);
            // The remaining panels are arranged by Program.SetPanelsForModules, with docking taken
            // as false when allowDocking is unset.
            Program.SetPanelsForModules(dockManager, prevModules, Program.gMainForm.allowDocking.GetValueOrDefault(), true);
            // LocateLayout allows floating on floating panels, but SetPanelOptions then sets
            // AllowFloating to the docking flag, so the later call decides.
            LocateLayout();
            SetPanelOptions();
            EnableLayout();
            dockManager.EndUpdate();
        }

        /// <summary>
        /// Takes the layout sizes over from the previous map control
        /// </summary>
        internal void SetPreviousModules()
        {
            // Nothing is copied until the map overload has stored a map control.
            if (prevMapControl == null)
                return;
            if (prevMapControl.graphControlItem.Visibility == LayoutVisibility.Always)
            {
                // Keeps the previous map-to-graph width ratio. Example: current widths 600 and 400
                // give a total of 1000, and previous widths 300 and 100 give prevSize 400, so the
                // map becomes ceil(1000 × 300 / 400) = 750.
                double totalSize = mapControl.mapControlItem.Width + mapControl.graphControlItem.Width;
                double prevSize = prevMapControl.mapControlItem.Width + prevMapControl.graphControlItem.Width;
                mapControl.mapControlItem.Width = (int)Math.Ceiling(totalSize * prevMapControl.mapControlItem.Width / prevSize);
            }
            if (prevMapControl.ivControlItem.Visibility == LayoutVisibility.Always)
                mapControl.ivControlItem.Size = prevMapControl.ivControlItem.Size;
            if (prevMapControl.ihControlItem.Visibility == LayoutVisibility.Always)
            {
                // Keeps the horizontal item's previous width by giving mControlItem the rest of
                // the group. Example: group 800, splitter 5 and previous width 200 give 595, which
                // is raised to the minimum width if smaller.
                int value = mapControl.mControlGroup.Width - mapControl.ihSplitter.Width - prevMapControl.ihControlItem.Width;
                if (value < mapControl.mControlItem.MinSize.Width)
                    value = mapControl.mControlItem.MinSize.Width;
                mapControl.mControlItem.Width = value;
            }
        }

        /// <summary>
        /// Gives the layout sizes back to the previous map control
        /// </summary>
        internal void SetCurrentModules()
        {
            // Nothing is copied back unless the map overload ran.
            if (prevMapControl == null)
                return;
            if (mapControl.graphControlItem.Visibility == LayoutVisibility.Always)
            {
                double totalSize = mapControl.mapControlItem.Width + mapControl.graphControlItem.Width;
                double prevSize = prevMapControl.mapControlItem.Width + prevMapControl.graphControlItem.Width;
                // Inverse of the parameterless SetPreviousModules: the previous map takes the
                // ratio measured here, scaled to its own total width.
                prevMapControl.mapControlItem.Width = (int)Math.Ceiling(prevSize * mapControl.mapControlItem.Width / totalSize);
            }
            if (mapControl.ivControlItem.Visibility == LayoutVisibility.Always)
                prevMapControl.ivControlItem.Size = mapControl.ivControlItem.Size;
            if (mapControl.ihControlItem.Visibility == LayoutVisibility.Always)
            {
                // Same remainder-and-minimum rule as above, applied to the previous map's group.
                int value = prevMapControl.mControlGroup.Width - prevMapControl.ihSplitter.Width - mapControl.ihControlItem.Width;
                if (value < prevMapControl.mControlItem.MinSize.Width)
                    value = prevMapControl.mControlItem.MinSize.Width;
                prevMapControl.mControlItem.Width = value;
            }
        }

        /// <summary>
        /// Sets the previously created module and the current module
        /// </summary>
        /// <param name="mControl">New mapcontrol</param>
        /// <param name="tabbed">Tabbed mode is active</param>
        internal void SetPreviousModules(ClassicMapControl mControl, bool tabbed)
        {
            // Map mode: dock panels are hidden and the map fills the form.
            fillingUp = true;
            prevMapControl = mControl;
            prevTabbed = tabbed;
            // After Reset, the placement and the indicator and chart toggles are set to match the
            // previous map by clicking them, so their click handlers run as they would for a user.
            mapControl.Reset();
            if (prevMapControl.leftCheckItem.Checked)
                mapControl.leftCheckItem.PerformClick();
            else
                mapControl.belowCheckItem.PerformClick();
            if (mapControl.showIndicatorsButton.Checked != prevMapControl.showIndicatorsButton.Checked)
                mapControl.showIndicatorsButton.PerformClick();
            if (mapControl.showChartsButton.Checked != prevMapControl.showChartsButton.Checked)
                mapControl.showChartsButton.PerformClick();
            // Sizes are copied before the panel content moves in.
            SetPreviousModules();
            MovePanelContent(prevMapControl.mPanel, mapControl.mPanel);
            MovePanelContent(prevMapControl.iPanel, mapControl.iPanel);
            MovePanelContent(prevMapControl.graphPanel, mapControl.graphPanel);
            MovePanelContent(prevMapControl.playerPanel, mapControl.playerPanel);
            // Records whether the main form's map menu group was visible, then hides the menu.
            // form_VisibleChanged later shows either MapMenuGroup or LayoutAllVG again based on
            // this value.
            prevShowMenu = Program.gMainForm.mapMenu.MapMenuGroup.Visibility == LayoutVisibility.Always;
            Program.gMainForm.mapMenu.LayoutAllVG.Visibility = LayoutVisibility.Never;
            Program.gMainForm.mapMenu.MapMenuGroup.Visibility = LayoutVisibility.Never;
        }

        /// <summary>
        /// Moves the first control of one panel to another
        /// </summary>
        /// <param name="source">Panel to take the control from</param>
        /// <param name="target">Panel to put the control into</param>
        private static void MovePanelContent(Control source, Control target)
        {
            // Only the first child moves; an empty source leaves the target unchanged.
            if (source.Controls.Count > 0)
            {
                Control control = source.Controls[0];
                source.Controls.Remove(control);
                target.Controls.Add(control);
            }
        }
        
        private void LocateLayout()
        {
            // Only panels floating at this moment are touched.
            foreach (DockPanel panel in dockManager.Panels.Where(p => p.Dock == DockingStyle.Float))
            {
                panel.Options.AllowFloating = true;
                panel.Enabled = true;
            }
        }

        /// <summary>
        /// Applies the docking options to the panels
        /// </summary>
        internal virtual void SetPanelOptions()
        {
            // State is false when docking is unset.
            bool state = Program.gMainForm.allowDocking.HasValue && Program.gMainForm.allowDocking.Value;
            // foreach casts each panel, so every panel in dockManager.Panels must be a
            // CustomDockPanel or an InvalidCastException is thrown. Docking as a tabbed document
            // stays off whatever the flag.
            foreach (CustomDockPanel dockPanel in dockManager.Panels)
            {
                dockPanel.Options.ShowMaximizeButton = false;
                dockPanel.AllowMove = state;
                dockPanel.Options.AllowFloating = state;
                dockPanel.Options.AllowDockBottom = state;
                dockPanel.Options.AllowDockFill = state;
                dockPanel.Options.AllowDockLeft = state;
                dockPanel.Options.AllowDockRight = state;
                dockPanel.Options.AllowDockTop = state;
                dockPanel.Options.AllowDockAsTabbedDocument = false;
            }
        }

        private void EnableLayout()
        {
            // Auto-hide buttons follow the docking flag, off when it is unset.
            dockManager.DockingOptions.ShowAutoHideButton = Program.gMainForm.allowDocking.GetValueOrDefault();
            foreach (DockPanel pnl in dockManager.Panels)
                pnl.Options.ShowAutoHideButton = Program.gMainForm.allowDocking.GetValueOrDefault();
        }

        private void form_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is on, so Escape reaches the form even when a child has focus; hiding
            // starts the return in form_VisibleChanged.
            if (e.KeyChar == (char)Keys.Escape)
                Visible = false;
        }

        private void form_KeyUp(object sender, KeyEventArgs e)
        {
            // F11 hides the form on key release.
            if (e.KeyCode == Keys.F11)
                Visible = false;
        }

        private void form_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                // In tabbed mode the main form stays visible behind this form.
                if (!prevTabbed)
                    Program.gMainForm.Visible = false;
                MainForm mForm = Program.gMainForm;
                if (mForm != null)
                {
                    mForm.LeftSplitContainerControl.Collapsed = true;
                    mForm.BelowSplitContainerControl.Collapsed = true;
                }
            }
            else
            {
                MainForm mForm;
                if (fillingUp)
                {
                    // Map mode: sizes are copied back first, then each panel's content returns to
                    // the previous map.
                    SetCurrentModules();
                    MovePanelContent(mapControl.mPanel, prevMapControl.mPanel);
                    MovePanelContent(mapControl.iPanel, prevMapControl.iPanel);
                    MovePanelContent(mapControl.graphPanel, prevMapControl.graphPanel);
                    MovePanelContent(mapControl.playerPanel, prevMapControl.playerPanel);
                    if (prevShowMenu)
                        Program.gMainForm.mapMenu.MapMenuGroup.Visibility = LayoutVisibility.Always;
                    else
                        Program.gMainForm.mapMenu.LayoutAllVG.Visibility = LayoutVisibility.Always;
                }
                else
                {
                    // Module mode: each module control gets the main form as its owner again and
                    // goes back into its DockControl when that is a dock panel. The main form's
                    // panels passed in earlier are then made visible.
                    foreach (InstalledModule module in prevModules)
                    {
                        if (module.ModuleObjects != null)
                        {
                            foreach (GivenModuleObject gmo in module.ModuleObjects)
                            {
                                ModuleControl mc = gmo.Module;
                                mc.OwnerForm = Program.gMainForm;
                                var panel = gmo.DockControl as DockPanel;
                                if (panel != null)
                                    panel.Controls.Add(mc);
                            }
                        }
                    }
                    foreach (DockPanel panel in prevAppPanels)
                        panel.Visible = true;
                }
                // Mirrors the show branch: the main form is shown again only if it was hidden.
                if (!prevTabbed)
                    Program.gMainForm.Visible = true;
                mForm = Program.gMainForm;
                if (mForm != null)
                {
                    mForm.LeftSplitContainerControl.Collapsed = false;
                    mForm.BelowSplitContainerControl.Collapsed = false;
                }
            }
        }
        
        private void form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Only a user close is turned into a hide, so the form and the controls it holds
                // stay alive; closes for other reasons proceed.
                e.Cancel = true;
                Hide();
            }
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            documentManager = new DevExpress.XtraBars.Docking2010.DocumentManager(components);
            tabbedView = new TabbedView(components);
            nativeMdiView = new NativeMdiView(components);
            windowsUIView = new WindowsUIView(components);
            dockManager = new CustomDockManager(components);
            mapControl = new ClassicMapControl();
            ((System.ComponentModel.ISupportInitialize)documentManager).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tabbedView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nativeMdiView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)windowsUIView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dockManager).BeginInit();
            SuspendLayout();
            // 
            // documentManager
            // 
            documentManager.MdiParent = this;
            documentManager.View = tabbedView;
            documentManager.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] { tabbedView, nativeMdiView, windowsUIView });
            // 
            // tabbedView
            // 
            tabbedView.RootContainer.Element = null;
            // 
            // dockManager
            // 
            dockManager.DockingOptions.FloatOnDblClick = false;
            dockManager.DockingOptions.HideImmediatelyOnAutoHide = true;
            dockManager.DockingOptions.ShowCloseButton = false;
            dockManager.Form = this;
            dockManager.LookAndFeel.UseDefaultLookAndFeel = false;
            dockManager.TopZIndexControls.AddRange(new string[] {
                "DevExpress.XtraBars.BarDockControl",
                "DevExpress.XtraBars.StandaloneBarDockControl",
                "System.Windows.Forms.StatusBar",
                "System.Windows.Forms.MenuStrip",
                "System.Windows.Forms.StatusStrip",
                "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
                "DevExpress.XtraBars.Ribbon.RibbonControl"});
            dockManager.ValidateFloatFormChildrenOnDeactivate = false;
            // 
            // mapControl
            // 
            mapControl.Location = new System.Drawing.Point(42, 35);
            mapControl.Name = "mapControl";
            mapControl.Size = new System.Drawing.Size(339, 189);
            mapControl.TabIndex = 1;
            // 
            // FullScreenForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(441, 262);
            Controls.Add(mapControl);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            IsMdiContainer = true;
            KeyPreview = true;
            Name = "FullScreenForm";
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(form_FormClosing);
            VisibleChanged += new System.EventHandler(form_VisibleChanged);
            KeyPress += new System.Windows.Forms.KeyPressEventHandler(form_KeyPress);
            KeyUp += new System.Windows.Forms.KeyEventHandler(form_KeyUp);
            ((System.ComponentModel.ISupportInitialize)documentManager).EndInit();
            ((System.ComponentModel.ISupportInitialize)tabbedView).EndInit();
            ((System.ComponentModel.ISupportInitialize)nativeMdiView).EndInit();
            ((System.ComponentModel.ISupportInitialize)windowsUIView).EndInit();
            ((System.ComponentModel.ISupportInitialize)dockManager).EndInit();
            ResumeLayout(false);
        }
        #endregion
        private IContainer components = null;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager;
        protected internal TabbedView tabbedView;
        protected internal NativeMdiView nativeMdiView;
        private WindowsUIView windowsUIView;
        /// <summary>
        /// dockManager holds the module panels in module mode; mapControl is the map view used in
        /// map mode.
        /// </summary>
        protected internal CustomDockManager dockManager;
        private ClassicMapControl mapControl;
    }
}
