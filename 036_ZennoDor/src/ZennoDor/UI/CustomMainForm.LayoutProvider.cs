using System;

namespace ZennoDor.UI
{
    public partial class CustomMainForm
    {
        #region -- ILayoutProvider implementation --
        public virtual string GetLayoutString()
        {
            return Convert.ToBase64String(StoreExtensions.SaveDockLayout(dockManager, tabbedView).ToArray());
        }
        #endregion
    }
}
