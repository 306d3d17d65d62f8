using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.NativeMdi;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Docking;
using GarraTix;

using ZennoDor.Classes;
using ZennoDor.Common;

namespace ZennoDor
{
  /// <summary>
  /// Родительская форма для основной формы. 
  /// </summary>
  public class CustomMainForm : XtraForm
  {
#region Fields

    /// <summary>
    /// Customizing application settings for the "ZennoDor.dll."
    /// </summary>
    internal ShellSettingsStore shellSettings;

    /// <summary>
    /// Classic menu and elements of a tape that make the panel 
    /// of the quick menu.
    /// </summary>
    internal ClassicControl classic;

    /// <summary>
    /// Path to database file with user layout
    /// </summary>
    internal string settingsFileName;

    /// <summary>
    /// Path to resources file with user layout.
    /// </summary>
    internal string settingsFileName2;

    /// <summary>
    /// Current layout representation
    /// </summary>
    internal PanelsSettings layoutSettings = new PanelsSettings (true, true, 
                                  true, true, false, true, false, true);

    /// <summary>
    /// Current elements of the classical menu...
    /// </summary>
    internal ClassicControlStore classicSettings = new ClassicControlStore ();

    /// <summary>
    /// Module to ID-array maps. SortedDictionary needs InstalledModule to be comparable or to have
    /// a comparer, or the first insert with a second key throws.
    /// </summary>
    internal SortedDictionary<InstalledModule, Guid[]> installedModules = 
                         new SortedDictionary<InstalledModule, Guid[]> ();

    internal SortedDictionary<InstalledModule, Guid[]> savedInstalledModules = 
                         new SortedDictionary<InstalledModule, Guid[]> ();

    /// <summary>
    /// Text identifiers ...
    /// </summary>
    [Translatable]
    public string DefaultDesktopName;
    [Translatable]
    public string ResaveDesktop;
    [Translatable]
    public string Warning;
    [Translatable]
    public string Information;

    /// <summary>
    /// Bearing the name of a desktop.
    /// </summary>
    private StoreMultiCaption curDesktopName;
    internal StoreMultiCaption LastDesktopName { get { return curDesktopName; }
                                                 set { curDesktopName = value; } }

    internal int countClientWindowsDocuments;

    /// <summary>
    /// Used to determine whether an application is in full screen mode.
    /// </summary>
    private bool isFullScreen;

    private bool isControlDown = false; // Setup check current ctrl key block. 

    private System.ComponentModel.IContainer components;
    protected internal CustomDockManager dockManager;
    protected internal TabbedView tabbedView;
    protected internal NativeMdiView nativeMdiView;
    protected internal System.Windows.Forms.SaveFileDialog saveSchemeFileDialog;
    protected internal DevExpress.LookAndFeel.DefaultLookAndFeel lookAndFeel;
    private WindowsUIView windowsUIView;
    internal System.ComponentModel.BackgroundWorker backgroundWorker1;
    internal ImageCollection dockPanels16;
    internal ImageCollection dockPanels24;
    private DocumentManager documentManager;
    protected internal System.Windows.Forms.OpenFileDialog openSchemeFileDialog;

#endregion

    /// <summary>
    /// InitializeComponent runs before the design-mode check, so the designer still builds the
    /// controls but skips loading images from disk.
    /// </summary>
    public CustomMainForm ()
    {
      InitializeComponent ();
      if (this.DesignMode)
      {
        return;
      }

      // Images are read from an "Images" folder beside the executing assembly, not from the
      // working directory.
      string imagesPath = Path.Combine (
                   Path.GetDirectoryName (
                     Assembly.GetExecutingAssembly ().Location),
                   "Images");
      this.dockPanels16.LoadImages (imagesPath, null);
      this.dockPanels24.LoadImages (imagesPath, null);
    }

    /// <summary>
    /// Overridable hooks that do nothing here; a derived form supplies the behaviour.
    /// </summary>
    virtual internal bool ClassicDesktopIsOn
    { get { return false; } set {} }
    virtual internal StoreMultiCaption CurrentDesktopName
    { get { return null; } set {} }
    virtual internal void __n8f11b05da785e43e713d0377 (Dictionary<string, string> values)
    {}

    virtual internal bool fullScreen
    { get { return this.isFullScreen; } 
      set { this.isFullScreen = value; } }

    /// <summary>
    /// Applies the layout settings to all dock panels.
    /// </summary>
    virtual internal void refreshShowCaptionsDragAndDrop()
    {
      // Panels may dock or float only when both dragAndDrop and showCaptions are true. Any
      // other combination locks every docking option off.
      bool allowDocking = layoutSettings.dragAndDrop && 
                          layoutSettings.showCaptions;

      // The cast to CustomDockPanel throws if the manager holds any panel of another type.
      foreach (CustomDockPanel customDockPanel in this.dockManager.Panels)
      {
        customDockPanel.ShowCaption = layoutSettings.showCaptions;
        customDockPanel.Options.AllowDockBottom = allowDocking;
        customDockPanel.Options.AllowDockFill = allowDocking;
        customDockPanel.Options.AllowDockLeft = allowDocking;
        customDockPanel.Options.AllowDockRight = allowDocking;
        customDockPanel.Options.AllowDockTop = allowDocking;
        customDockPanel.Options.AllowFloating = allowDocking;
      }
    }

    /// <summary>
    /// Represents the method that sets the current state of all panels
    /// to a preconfigured workspace.
    /// </summary>
    virtual internal void refreshAutoHiding()
    {
      // The manager-level option covers panels created later. The loop updates the panels that
      // already exist.
      this.dockManager.DockingOptions.ShowAutoHideButton = this.layoutSettings
                    .autoHiding;

      foreach (DockPanel customDockPanel in this.dockManager.Panels)
      {
        customDockPanel.Options.ShowAutoHideButton = this.layoutSettings
                    .autoHiding;
      }
    }

    /// <summary>
    /// Represents the method that sets the current state of all panels
    /// to pre-configured user interface settings.
    /// </summary>
    virtual internal void refreshHiding()
    {
      this.dockManager.DockingOptions.ShowCloseButton = this.layoutSettings.hiding;
      foreach (DockPanel dockPanel in this.dockManager.Panels)
      {
        dockPanel.Options.ShowCloseButton = this.layoutSettings.hiding;
      }
      // Only documents in the tabbed view are updated; the other views keep their close setting.
      DefaultBoolean defaultBoolean = this.layoutSettings.hiding ? 
                                                   DefaultBoolean.True : 
                                                   DefaultBoolean.False;
      foreach (BaseDocument baseDocument in this.tabbedView.Documents)
      {
        baseDocument.Properties.AllowClose = defaultBoolean;
      }
    }

    /// <summary>
    /// Represents the method that assigns an image to all buttons and 
    /// panels of the user interface.
    /// </summary>
    virtual internal void refreshDockPanelImages()
    {
      // When smallerButtonsOld is set, the 24-pixel set is chosen, not the 16-pixel one. The same
      // choice is also applied to the main form's dock manager through ShellModel.
      this.dockManager.Images = 
                 layoutSettings.smallerButtonsOld ? 
                 this.dockPanels24 : this.dockPanels16;
      ShellModel.main.dockManager.Images = layoutSettings.smallerButtonsOld ? this.dockPanels24 : this.dockPanels16;
    }

    virtual internal void refreshShowControlBars()
    {
    }

    virtual internal void refreshDragControlBars()
    {
    }

    virtual internal void refreshShowStatusBar()
    {
    }

    virtual internal void AddRecentlyUsedScheme(Guid item)
    {
    }

    virtual internal void setPanelMenuItemCheckState(DockPanel item)
    {
    }

    virtual internal void firePanelVisibleChanged(Control infoObject)
    {
    }

    /// <summary>
    /// Clears the tag of a closed panel that holds child panels.
    /// </summary>
    /// <param name="sender"> Source of event.</param>
    /// <param name="e"> Event data.</param>
    private void dockManager_ClosedPanel (object sender, DockPanelEventArgs e)
    {
      // Only panels that contain child panels have their tag cleared and their maximize button
      // hidden.
      if (e.Panel.Count != 0)
      {
        e.Panel.Tag = string.Empty;
        e.Panel.Options.ShowMaximizeButton = false;
      }
    }
    /// <summary>
    /// Passes the panel whose visibility has been changed on.
    /// </summary>
    /// <param name="sender">Source of event.</param>
    /// <param name="e">Event data.</param>
    private void dockManager_VisibilityChanged (object sender, 
                                          VisibilityChangedEventArgs e)
    {
      setPanelMenuItemCheckState(e.Panel);
      firePanelVisibleChanged(e.Panel);
    }

    /// <summary>
    /// Occurs when the value of the ActivePanel property has been changed.
    /// </summary>
    /// <param name="sender">Source of event.</param>
    /// <param name="e"> Event data.</param>
    private void dockManager_ActivePanelChanged (object sender, 
                                          ActivePanelChangedEventArgs e)
    {
      ShellModel.SetCustomCaption (e.Panel, false);
    }

    /// <summary>
    /// Cancels closing of a docked panel or of a panel shown as a document.
    /// </summary>
    /// <param name="sender">Source of event.</param>
    /// <param name="e">Event data.</param>
    private void dockManager_ClosingPanel (object sender, 
                                          DockPanelCancelEventArgs e)
    {
      // With both settings on, closing is never cancelled.
      if (this.layoutSettings.showCaptions && 
          this.layoutSettings.dragAndDrop)
      {
        return;
      }

      DockPanel panel = e.Panel;
      // Otherwise a panel closes only if it is floating and is not hosted as a tabbed document.
      e.Cancel = panel.Dock != DockingStyle.Float || 
                 this.tabbedView.Documents.Any (_ => _.Control == panel);
    }

    /// <summary>
    /// Waits for the shell to be initialized and evaluates the input data.
    /// </summary>
    /// <param name="sender">Source of event.</param>
    /// <param name="e"> Event data.</param>
    private void BackgroundWorker1_DoWork (object sender, DoWorkEventArgs e)
    {
      // Polls every 100 ms on the worker thread until the shell reports it is initialized. The
      // loop has no timeout.
      while (!ShellModel.initialized)
      {
        Thread.Sleep (100);
      }

        // The worker is handed to the input object before EvalData, so EvalData can report
        // progress or check for cancellation.
        ShellModel.input.backgroundWorker = (BackgroundWorker) sender;

        ShellModel.input.EvalData ();

    }
    /// <summary>
    /// Monitors changes in the asynchronous operation is ending.
    /// </summary>
    /// <param name="sender">Source of event.</param>
    /// <param name="e">Event data.</param>
    private void BackgroundWorker1_RunWorkerCompleted (object sender, 
                  RunWorkerCompletedEventArgs e)
    {
      // Runs on the UI thread after EvalData finishes, and only when the shell was entered.
      if (ShellModel.enteringInZennoDor) 
        ProgramShell.UpdateInformationAboutUpdate (this);
    }
    /// <summary>
    /// Monitors the status of an asynchronous operation.
    /// </summary>
    /// <param name="sender">Source of event.</param>
    /// <param name="e">Event data.</param>
    private void BackgroundWorker1_ProgressChanged (object sender, 
                  ProgressChangedEventArgs e)
    {
    }

    /// <summary>
    /// Text with the number of OLE clients.
    /// </summary>
    /// <param name="count">Number of clients.</param>
    internal string GetOleClientCountText (int count)
    {
      // A count of zero yields an empty string, so no label is shown.
      if (count != 0)
      {
        return string.Format ("{0}: {1}", 
                              ShellModel.contFacade.form.str_OLEClientCount, 
                              count);
      }

      return string.Empty;
    }

    #region Editing of scheme

    /// <summary>
    /// Recovery.
    /// </summary>
    virtual internal void UpdateCaptions(AGScheme r)
    {
    }


    #endregion



    /// <summary>
    /// Shows an alert whose answer goes to the callback; a derived form supplies the behaviour.
    /// </summary>
    virtual internal void autoShowMessage (string value,
      string name, eWindowOpenPolicy policy, Action<bool> callback)
    {
    }

    virtual internal void ShowPopup(string value,
                                                       string name, 
                                                       Image image = null)
    {
    }
    virtual internal void ShowPopup(string value,
                                                       string name,
                                                       eWindowOpenPolicy policy = default(eWindowOpenPolicy))
    {}

    #region Full screen and modes
    /// <summary>
    /// Copies settings into the classic menu; it does nothing when there is no classic menu.
    /// </summary>
    virtual internal void saveClassicControl()
    {
      if (this.classic != null)
      this.classic.Import(this.classicSettings);
    }
    /// <summary>
    /// Reverse direction: reads the classic menu state back into classicSettings.
    /// </summary>
    virtual internal void restoreClassicControl()
    {
      if (this.classic != null)
      this.classic.Export(this.classicSettings);
    }
    virtual internal void restoreClassicMenu() { }

    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetAsyncKeyState")]
    public static extern short GetAsyncKeyState(int vKey);

    /// <summary>
    /// Virtual-key codes 162/163 are the left and right Ctrl keys, and 164/165 are the left and
    /// right Alt keys. The classic menu is shown once per press, and only when either Ctrl and both
    /// Alt keys are down.
    /// </summary>
    private void MainForm_KeyDown(object sender, KeyEventArgs e)
    {
        if (!isControlDown)
        {
            // GetAsyncKeyState returns a negative value while the key is held, because the high
            // bit is set.
            if ((GetAsyncKeyState(162) < 0 || GetAsyncKeyState(163) < 0) &&
                (GetAsyncKeyState(164) < 0 && GetAsyncKeyState(165) < 0))
            {
                isControlDown = true;
                if (classic != null) classic.ShowControl();
            }
        }
    }

    private void MainForm_KeyUp(object sender, KeyEventArgs e)
    {
        // The flag is cleared once both Ctrl keys are up or either Alt key is up, allowing the
        // next press to show the menu again.
        if (GetAsyncKeyState(162) >= 0 && GetAsyncKeyState(163) >= 0 ||
            (GetAsyncKeyState(164) >= 0 || GetAsyncKeyState(165) >= 0))
            isControlDown = false;
    }
    #endregion //Full screen and modes

    virtual internal void resetInterface()
    {
    }

    #region Initialize Components

    /// <summary>
    /// Releases the resources used by the form.
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        // Exceptions from disposing components or the base form are swallowed, so closing never
        // throws from here.
        if (disposing)
            {
                if (this.components != null)
                {
                    try { components.Dispose(); }
                    catch { }
                }
            }
            try { base.Dispose(disposing); }
            catch { }
    }


    /// <summary>
    /// Represents the method that create and initialization for new objects 
    /// specified as designer.
    /// </summary>
    private void InitializeComponent ()
    {
      this.components = new System.ComponentModel.Container ();
      System.ComponentModel.ComponentResourceManager resources = 
                      new System.ComponentModel.ComponentResourceManager (
                        typeof(CustomMainForm));
      this.documentManager = new DocumentManager (this.components);
      this.tabbedView = new TabbedView (this.components);
      this.nativeMdiView = new NativeMdiView (this.components);
      this.windowsUIView = new WindowsUIView (this.components);
      this.lookAndFeel = 
                   new DevExpress.LookAndFeel.DefaultLookAndFeel (
                                this.components);
      this.dockManager = new CustomDockManager (this.components);

      this.dockPanels24 = new DevExpress.Utils.ImageCollection(
                                                     this.components);

      this.dockPanels16 = new DevExpress.Utils.ImageCollection(
                                                     this.components);

      this.saveSchemeFileDialog = new 
                                  System.Windows.Forms.SaveFileDialog ();
      this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker ();
      this.openSchemeFileDialog = new 
                                  System.Windows.Forms.OpenFileDialog ();
      ((System.ComponentModel.ISupportInitialize)(this.documentManager)).
                  BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tabbedView)).
                  BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nativeMdiView)).
                  BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.windowsUIView)).
                  BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dockManager)).
                  BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dockPanels24)).
                  BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dockPanels16)).
                  BeginInit();
      this.SuspendLayout ();
      // 
      // documentManager
      // 
      this.documentManager.MdiParent = this;
      // Tabbed is the active view. The native MDI and Windows UI views are registered so the form
      // can switch to them.
      this.documentManager.View = this.tabbedView;
      this.documentManager.ViewCollection.AddRange (
                              new BaseView[] {
                                this.tabbedView,
                                this.nativeMdiView,
                                this.windowsUIView});
      // 
      // tabbedView
      // 
      this.tabbedView.RootContainer.Element = null;
      // 
      // dockManager
      // 
      this.dockManager.AutoHideSpeed = 1000;
      this.dockManager.DockingOptions.FloatOnDblClick = false;
      this.dockManager.DockingOptions.ShowCaptionImage = true;
      this.dockManager.DockingOptions.ShowMaximizeButton = false;
      // The dock manager is attached to this form before its events are wired.
      this.dockManager.Form = this;
      // The initial image set is the 24-pixel one; a later layout apply may replace it.
      this.dockManager.Images = this.dockPanels24;
      // Panel captions are not restored from saved layouts, which keeps captions set in code.
      this.dockManager.SerializationOptions.RestoreDockPanelsText = false;
      this.dockManager.TopZIndexControls.AddRange (new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
      this.dockManager.ValidateFormDrawingOnDocking = false;
      this.dockManager.ActivePanelChanged += new DevExpress.XtraBars.Docking.
        ActivePanelChangedEventHandler (this.dockManager_ActivePanelChanged);
      this.dockManager.ClosedPanel += new DevExpress.XtraBars.Docking.
        DockPanelEventHandler (this.dockManager_ClosedPanel);
      this.dockManager.VisibilityChanged += new DevExpress.XtraBars.Docking.
        VisibilityChangedEventHandler (this.dockManager_VisibilityChanged);
      this.dockManager.ClosingPanel += new DevExpress.XtraBars.Docking.
        DockPanelCancelEventHandler (this.dockManager_ClosingPanel);
      // 
      // dockPanels24
      // 
      this.dockPanels24.ImageSize = new Size (24, 24);
      this.dockPanels24.ImageStream = ((DevExpress.Utils.
                                          ImageCollectionStreamer)
                                          (resources.GetObject (
                                             "resource.resource3.Images")));
      this.dockPanels24.TransparentColor = Color.Transparent;
      // 
      // dockPanels16
      // 
      this.dockPanels16.ImageStream = ((DevExpress.Utils.
                                          ImageCollectionStreamer)
                                          (resources.GetObject (
                                             "resource.resource3.Images2")));
      this.dockPanels16.TransparentColor = Color.Transparent;
      // 
      // saveSchemeFileDialog
      // 
      this.saveSchemeFileDialog.RestoreDirectory = true;
      // 
      // backgroundWorker1
      // 
      this.backgroundWorker1.WorkerSupportsCancellation = true;
      this.backgroundWorker1.WorkerReportsProgress = true;
      this.backgroundWorker1.DoWork += new DoWorkEventHandler (
        this.BackgroundWorker1_DoWork);
      this.backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler (
        this.BackgroundWorker1_ProgressChanged);
      this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler (
        this.BackgroundWorker1_RunWorkerCompleted);
      // 
      // CustomMainForm
      // 
      this.AutoScaleDimensions = new SizeF (6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size (314, 206);
      this.Icon = ((Icon)(resources.GetObject (
                                     "$this.Icon")));
      this.IsMdiContainer = true;
      // KeyPreview lets the form see Ctrl+Alt before the focused child control does.
      this.KeyPreview = true;
      this.MinimumSize = new Size (320, 240);
      this.Name = "CustomMainForm";
      this.FormClosed += new FormClosedEventHandler (this.MainForm_FormClosed);
      this.KeyDown += new KeyEventHandler (this.MainForm_KeyDown);
      this.KeyUp += new KeyEventHandler (this.MainForm_KeyUp);

      ((System.ComponentModel.ISupportInitialize)(this.documentManager)).
                  EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tabbedView)).
                  EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nativeMdiView)).
                  EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.windowsUIView)).
                  EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dockManager)).
                  EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dockPanels24)).
                  EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dockPanels16)).
                  EndInit();
      this.ResumeLayout (false);
    }
    #endregion //Initialize Components


    private void MainForm_FormClosed (object sender, 
                                FormClosedEventArgs e)
    {
      // The views are cleared on close, detaching the documents from the manager before disposal.
      this.documentManager.ViewCollection.Clear ();
    }
  }
}
