/*
 * A dock manager that creates every dock panel as a CustomDockPanel, which the caption logic in
 * CustomDockLayout casts to, and makes the screen docking bounds publicly readable.
 */
#region Using directives

using DevExpress.XtraBars.Docking;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace ZennoDor.UI
{
    public class CustomDockManager : DockManager
    {
        public CustomDockManager() { }

        public CustomDockManager(ContainerControl form) : base(form) { }

        public CustomDockManager(IContainer container) : base(container) { }

        public Rectangle GetScreenDockingBounds() => base.GetScreenDockingBounds();

        protected override DockPanel CreateDockPanel(DockingStyle dock, bool createControlContainer)
        {
            return new CustomDockPanel(createControlContainer, dock, this);
        }
    }
}
