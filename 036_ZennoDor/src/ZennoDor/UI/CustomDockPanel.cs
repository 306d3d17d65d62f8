/*
 * A dock panel with a ShowCaption switch: the constructor installs a CustomDockLayout, and
 * changing the flag asks that layout to rebuild so its HasCaption check is read again. Setting the
 * current value does nothing.
 */
#region Using directives

using DevExpress.XtraBars.Docking;
using System.Windows.Forms;

#endregion

namespace ZennoDor.UI
{
    public class CustomDockPanel : DockPanel
    {
        private bool showCaption = true;

        /// <summary>
        /// The parameterless form starts floating with no dock manager.
        /// </summary>
        public CustomDockPanel() : this(false, DockingStyle.Float, null) { }

        public CustomDockPanel(bool createControlContainer, DockingStyle dock, DockManager dockManager)
            : base(createControlContainer, dock, dockManager) => DockLayout = new CustomDockLayout(dock, this);

        public bool ShowCaption
        {
            get => showCaption;
            set
            {
                if (showCaption == value)
                    return;

                showCaption = value;

                DockLayout.NotifyLayoutChanged();
            }
        }

        private new CustomDockLayout DockLayout
        {
            get => base.DockLayout as CustomDockLayout;
            set => base.DockLayout = value;
        }
    }
}
