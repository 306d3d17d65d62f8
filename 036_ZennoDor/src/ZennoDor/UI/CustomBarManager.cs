/*
 * A bar manager whose sub-menu open and close interval is fixed at 100000 and cannot be set.
 */
#region Using directives

using DevExpress.XtraBars;
using System.ComponentModel;

#endregion

namespace ZennoDor.UI
{
    public class CustomBarManager : BarManager
    {
        public CustomBarManager() { }

        public CustomBarManager(IContainer container) : base(container) { }

        public override int SubMenuOpenCloseInterval { get => 100000; }
    }
}
