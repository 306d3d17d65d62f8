/*
 * A dock layout that hides the caption of a docked CustomDockPanel whose ShowCaption is false,
 * while floating panels keep the base caption behaviour; it also lets the panel request a
 * relayout.
 */
#region Using directives

using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking.Helpers;
using System.Drawing;

#endregion

namespace ZennoDor.UI
{
    public class CustomDockLayout : DockLayout
    {
        public CustomDockLayout(DockingStyle dock, DockPanel panel) : base(dock, panel) { }

        public CustomDockLayout(DockingStyle dock, Size size, DockPanel panel) : base(dock, size, panel) { }

        protected override bool HasCaption
        {
            // The cast assumes the panel is a CustomDockPanel and throws otherwise.
            get => (((CustomDockPanel)Panel).ShowCaption || (Dock == DockingStyle.Float)) ? base.HasCaption : false;
        }

        public new CustomDockManager DockManager => base.DockManager as CustomDockManager;

        internal void NotifyLayoutChanged() => LayoutChanged();
    }
}
