/*
 * The form is the main MDI window of the application. It applies the PanelsSettings flags to every
 * dock panel and tabbed document, and it tracks a key-chord mode by reading the live keyboard
 * state. It also runs the designer's background worker, which waits for AppBootstrap to report
 * loading, then runs ComLifetimeTracker and closes the form when that run ends, provided
 * initialization is done. Most presentation hooks (popups, captions, desktops, menus, bars) are
 * empty virtual members, so the base form calls them at fixed points and does nothing unless they
 * are overridden.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Runtime.InteropServices;
using DevExpress.XtraBars;
using DevExpress.Data.Helpers;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraBars.Docking.Helpers;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Docking2010.Views.NativeMdi;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraPrinting;

using GarraTix;
using GarraTix.UI;
using GarraTix.UI.Extenders;
using GarraTix.Extenders;

using ZennoDor.Classes;
using ZennoDor.UI.Modules.DeviceDataHandler;
using ZennoDor.UI.Classes;

namespace ZennoDor.UI
{
    /// <summary>
    /// Класс фронтальной части окна приложения
    /// </summary>
    public partial class CustomMainForm : XtraForm, ILayoutProvider
    {
        #region Dll импорты

        #region Dll константы

        private const int WM_SYSCOMMAND = 274;
        private const int SC_MINIMIZE = 61472;
        #endregion

        /// <summary>
        /// On Windows the native result has its high bit set while the key is down, so callers test
        /// for a value below zero; the non-Windows fallback returns -32768 to give the same sign.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true, EntryPoint = "GetAsyncKeyState")]
        private static extern short NativeGetAsyncKeyState(int vKey);

        // Off Windows (Mono) there is no user32: the Ctrl (162/163) and Alt (164/165) keys are down as WinForms tells
        // their modifiers held (it tells no left key from right).
        public static short GetAsyncKeyState(int vKey) => Environment.OSVersion.Platform == PlatformID.Win32NT ? NativeGetAsyncKeyState(vKey)
            : (short)(((vKey == 162 || vKey == 163) && (ModifierKeys & Keys.Control) != 0) || ((vKey == 164 || vKey == 165) && (ModifierKeys & Keys.Alt) != 0) ? -32768 : 0);
        #endregion
        #region Поля, свойства

        public System.Windows.Forms.FormWindowState BeforeMinimizeWindowState { get; protected set; }
        public System.Windows.Forms.FormWindowState SavableWindowState
        {
            // Gives the state worth persisting: a minimized window reports
            // BeforeMinimizeWindowState instead, so saving while minimized does not store
            // Minimized; Normal or Maximized pass through unchanged.
            get { return WindowState == System.Windows.Forms.FormWindowState.Minimized ? BeforeMinimizeWindowState : WindowState; }
        }

        internal StoreMultiCaption DesktopCaption { get; set; }

        /// <summary>Выбор классического интерфейса</summary>
        internal virtual bool ClassicDesktopIsOn
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Текущий рабочий стол.
        /// </summary>
        internal virtual StoreMultiCaption CurrentDesktopName
        {
            get { return null; }
            set { }
        }
        #endregion

        #region Методы
        internal virtual void refreshShowCaptionsDragAndDrop()
        {
            // Docking targets open only when both flags are on; for example, dragAndDrop true with
            // showCaptions false gives false, so every dock side and tabbed docking are disabled
            // while captions are hidden.
            bool areDocks = PanelSettings.dragAndDrop && PanelSettings.showCaptions;
            // The foreach casts each panel to CustomDockPanel, so every panel registered with
            // dockManager must be of that type or the loop throws InvalidCastException.
            foreach (CustomDockPanel panel in dockManager.Panels)
            {
                panel.ShowCaption = PanelSettings.showCaptions;
                panel.Options.AllowDockAsTabbedDocument = areDocks;
                panel.Options.AllowDockBottom = areDocks;
                panel.Options.AllowDockFill = areDocks;
                panel.Options.AllowDockLeft = areDocks;
                panel.Options.AllowDockRight = areDocks;
                panel.Options.AllowDockTop = areDocks;
            }
        }

        internal virtual void refreshAutoHiding()
        {
            // Both the manager-wide option and each existing panel's own option are set, so the
            // two stay in agreement.
            dockManager.DockingOptions.ShowAutoHideButton = PanelSettings.autoHiding;
            foreach (DockPanel panel in dockManager.Panels)
            {
                panel.Options.ShowAutoHideButton = PanelSettings.autoHiding;
            }
        }

        internal virtual void refreshHiding()
        {
            dockManager.DockingOptions.ShowCloseButton = PanelSettings.hiding;
            foreach (DockPanel panel in dockManager.Panels)
            {
                panel.Options.ShowCloseButton = PanelSettings.hiding;
            }

            // Closing tabbed documents follows the same hiding flag; AllowClose is three-state, so
            // the bool is mapped to an explicit True or False rather than Default.
            DefaultBoolean mode = (PanelSettings.hiding) ? DefaultBoolean.True : DefaultBoolean.False;

            foreach (var item in tabbedView.Documents)
                item.Properties.AllowClose = mode;
        }

        internal virtual void refreshShowControlBars()
        {

        }
        internal virtual void refreshDragControlBars()
        {

        }
        internal virtual void refreshShowStatusBar()
        {

        }

        internal virtual void AddSchemeToRecentlyUsedSchemes(Guid schemeUID)
        {

        }
        #endregion

        #region Константы

        internal PanelsSettings PanelSettings = new PanelsSettings(true,true, true, true, false, true, false);
        #endregion

        #region Локальные поля

        internal ShellSettingsStore SettingsStore;
        internal ClassicControlStore ClassicControlState = new ClassicControlStore();
        internal ClassicControl ClassicControlHost;
        /// <summary>
        /// SortedDictionary with the default comparer needs InstalledModule to be comparable;
        /// otherwise adding a key throws.
        /// </summary>
        internal SortedDictionary<InstalledModule, Guid[]> ModuleSchemeMap = new SortedDictionary<InstalledModule, Guid[]>();
        internal SortedDictionary<InstalledModule, Guid[]> ModuleSchemeBackup = new SortedDictionary<InstalledModule, Guid[]>();
        internal string DesktopNameBuffer, SchemeNameBuffer;
        internal string SavedPanelText;
        [Translatable]
        public string DefaultDesktopName;
        [Translatable]
        public string ResaveDesktop;
        [Translatable]
        public string Warning;
        [Translatable]
        public string Information;

        internal int oleClientCount;
        /// <summary>Вывод в полный экран
        /// </summary>
        private bool fullScreen;
        /// <summary>Ctrl-режим
        /// </summary>
        private bool ctrlModeOn;
        #endregion

        #region Конструктор

        /// <summary>
        /// Класс фронтальной части окна приложения
        /// </summary>
        public CustomMainForm()
        {
            GarraTix.Extenders.ImageCollection images = default;
            this.InitializeComponent();
            // In design mode the constructor stops after InitializeComponent, so the designer
            // never reads the icons file from disk.
            if (this.DesignMode)
                return;
            // The path is built from the application base directory, not the working directory, so
            // it does not depend on where the process was started.
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "icons/CustomViewShell/MainForm.icons");
            var shellProvider = new ZennoDor.UI.Classes.ShellProvider();
            images = new GarraTix.Extenders.ImageCollection();
            shellProvider.addImages(images, path, null);
            // Replaces the designer-loaded ShellImages with the collection converted from the
            // icons file.
            this.ShellImages = GraphicsExtenders.ToDEImageCollection(images);
        }
        #endregion

        #region Переопределенные методы
        private void dockManager_RegisterDockPanel(object sender, DockPanelEventArgs e)
        {
            // Count is the number of child panels, so only container panels (tab or split groups)
            // lose their text and maximize button; leaf panels keep theirs.
            if (e.Panel.Count != 0)
            {
                e.Panel.Text = string.Empty;
                e.Panel.Options.ShowMaximizeButton = false;
            }
        }

        private void dockManager_VisibilityChanged(object sender, VisibilityChangedEventArgs e)
        {
            // Each visibility change calls the two virtual hooks in this order: menu check state
            // first, then the visibility notification.
            setPanelMenuItemCheckState(e.Panel);
            firePanelVisibleChanged(e.Panel);
        }

        private void dockManager_ActivePanelChanged(object sender, DevExpress.XtraBars.Docking.ActivePanelChangedEventArgs e)
        {
            DockPanel lct = e.Panel;
            // Activation is forwarded to AppBootstrap before any checks, so a null panel is passed
            // on as well.
            AppBootstrap.ActivateDockPanel(lct, false);
            if (lct != null && lct.HasChildren)
            {
                // Only the first child's first child is inspected; when it is a ModuleControl
                // shown in full screen, the panel title is kept in SavedPanelText, which holds the
                // most recent such panel.
                Control child = lct.Controls[0];
                if (child != null && child.HasChildren)
                {
                    ModuleControl modControl = child.Controls[0] as ModuleControl;
                    if (modControl != null && modControl.ShowInFullScreen)
                        SavedPanelText = lct.Text;
                }
            }
        }

        private void bwDraw_DoWork(object sender, DoWorkEventArgs e)
        {
            // Polls every 100 ms while IsLoading is false and continues only once it becomes true;
            // if it never does, the worker never finishes and the completion handler never runs.
            while (!AppBootstrap.IsLoading)
            {
                System.Threading.Thread.Sleep(100);
            }
            // The tracker receives this worker before Run is called.
            ComLifetimeTracker.Worker = (BackgroundWorkerWithToken)sender;
            ComLifetimeTracker.Run();
        }

        private void bwDraw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // When the worker ends, the form closes itself only if AppBootstrap reports that
            // initialization is complete; otherwise the window stays open.
            if (AppBootstrap.IsInitialized)
                Close();
        }

        private void bwDraw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        internal string FormatClientCountMessage(int countOLEClients)
        {
            // Zero clients yields an empty string so nothing is shown; for example, 3 yields the
            // localized label, a colon and 3.
            if (countOLEClients != 0)
                return string.Format("{0}: {1}", ZennoDor.Classes.GlobalSettings.CommonFields.str_OLEClientCount, countOLEClients);
            else
                return string.Empty;
        }

        private void dockManager_StartDocking(object sender, DockPanelCancelEventArgs e)
        {
            // With captions and drag-and-drop both on, every drag is allowed. Otherwise a drag is
            // cancelled unless the panel is floating and its float form is not hosted as a tabbed
            // document. For example, a panel docked left cannot be pulled out, but a free floating
            // window can still be moved.
            if (PanelSettings.showCaptions && PanelSettings.dragAndDrop)
                return;
            DockPanel panel = e.Panel;
            e.Cancel = panel.Dock != DockingStyle.Float ||
                this.tabbedView.Documents.Any(x => x.Control == panel.FloatForm);
        }

        internal virtual void ShowPopup(string message, string caption,
            PopupType popupType = PopupType.Info, object tag = null)
        {
        }

        internal virtual void ShowPopup(string message, string caption,
            Image image = null, object tag = null)
        {

        }

        internal virtual void UpdateCaptions(AGScheme agScheme)
        {

        }

        internal virtual bool FullScreen
        {
            get => fullScreen;
            set => fullScreen = value;
        }
        #endregion

        #region Методы

        /// <summary>
        /// ClassicControlState is the store shared by save and restore; both do nothing until
        /// ClassicControlHost is set.
        /// </summary>
        internal virtual void saveClassicControl()
        {
            if (ClassicControlHost != null)
            {
                ClassicControlHost.SaveLayout(ClassicControlState);
            }
        }
        internal virtual void restoreClassicControl()
        {
            if (ClassicControlHost != null)
            {
                ClassicControlHost.RestoreLayout(ClassicControlState);
            }
        }
        internal virtual void restoreClassicMenu()
        {

        }
        /// <summary>
        /// Ctrl-режим
        /// </summary>
        private void CustomMainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (!ctrlModeOn)
            {
                // Uses the live key state rather than e.KeyCode, so the mode starts as soon as
                // either Ctrl and both Alt keys are down, whichever key is pressed last.
                // elVisChanged runs once per entry, because later key-downs are skipped while the
                // mode is on.
                if (GetAsyncKeyState(162) < 0 || GetAsyncKeyState(163) < 0) //left or right Ctrl
                {
                    if (GetAsyncKeyState(164) < 0 && GetAsyncKeyState(165) < 0) //left and right Alt
                    {
                        ctrlModeOn = true;
                        if (ClassicControlHost != null)
                            this.ClassicControlHost.elVisChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Ctrl-режим кончается, когда отпущена одна из его клавиш
        /// </summary>
        private void CustomMainForm_KeyUp(object sender, KeyEventArgs e)
        {
            // While the chord is still fully held the mode is kept; releasing either Alt, or both
            // Ctrl keys, clears it without calling elVisChanged.
            if ((GetAsyncKeyState(162) < 0 || GetAsyncKeyState(163) < 0) && GetAsyncKeyState(164) < 0 && GetAsyncKeyState(165) < 0)
                return;
            ctrlModeOn = false;
        }

        private void CustomMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The document manager's views are cleared before the modules are closed.
            this.documentManager1.ViewCollection.Clear();
            AppBootstrap.CloseAllModules();
        }

        internal virtual void Clear()
        {
        }
        #endregion

        protected System.Drawing.Image GetImageBy(PopupType popupType)
        {
            System.Drawing.Image image = null;
            // Any PopupType other than Error, Info or Warning returns null, so callers get no
            // image.
            switch (popupType)
            {
                case PopupType.Error:
                        image = Properties.Resources.cancel_16x16;        
                    break;
                case PopupType.Info:
                        image = Properties.Resources.information_16x16;   
                    break;
                case PopupType.Warning:
                        image = Properties.Resources.warning_16x16;           
                    break;
                default:
                    break;
            }
            return image;
        }
    }
}
