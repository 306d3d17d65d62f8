/*
 * Immutable snapshot of the main window's view state: its bounds, window state, control bar layout
 * and panel settings. All four values are fixed once in the constructor and exposed only through
 * getter-only properties.
 */
using System.Windows.Forms;

namespace ZennoDor
{
    public class MainFormViewSettings
    {
        #region public MainFormViewSettings(System.Drawing.Rectangle bounds, FormWindowState windowState, BarStore controlBarStore, PanelsSettings panelsSettings)
        /// <summary>
        /// Stores each argument exactly as given, with no null checks, so ControlBarStore and
        /// PanelsSettings are null whenever the caller passes null.
        /// </summary>
        public MainFormViewSettings(System.Drawing.Rectangle bounds, System.Windows.Forms.FormWindowState windowState, BarStore controlBarStore, PanelsSettings panelsSettings)
        {
            this.Bounds = bounds;
            this.WindowState = windowState;
            this.ControlBarStore = controlBarStore;
            this.PanelsSettings = panelsSettings;
        }
        #endregion

        #region public System.Drawing.Rectangle Bounds { get; }
        /// <summary>
        /// Rectangle is a struct, so this holds its own copy of the bounds and later changes to the
        /// caller's rectangle do not reach it.
        /// </summary>
        public System.Drawing.Rectangle Bounds { get; }
        #endregion

        #region public FormWindowState WindowState { get; }
        public System.Windows.Forms.FormWindowState WindowState { get; }
        #endregion

        #region public BarStore ControlBarStore { get; }
        public BarStore ControlBarStore { get; }
        #endregion

        #region public PanelsSettings PanelsSettings { get; }
        public PanelsSettings PanelsSettings { get; }
        #endregion
    }
}
