using GarraTix;
using ZennoDor.Modules.TechControl;
using GarraTix.UI;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Registrator;
using System;

namespace ZennoDor.UI.Modules.TechControl.CustomGridControl
{
    /// <summary>
    /// CustomGridView
    /// </summary>
    public class CustomGridView : GridView
    {
        /// <summary>
        /// FilterItemChanged event
        /// </summary>
        public event EventHandler<EventArgs> FilterItemChanged;

        private GarraTix.IZennoDor mShell;
        /// <summary>
        /// CustomGridView instance
        /// </summary>
        public static CustomGridView Instance;

        /// <summary>
        /// Creates an instance of a CustomGridView
        /// </summary>
        public CustomGridView() : base()
        {
            Instance = this;
        }

        /// <summary>
        /// Creates an instance of a CustomGridView
        /// </summary>
        /// <param name="ownerGrid"></param>
        public CustomGridView(GridControl ownerGrid) : base(ownerGrid)
        {
            Instance = this;
        }

        /// <summary>
        /// Creates an instance custom find control
        /// </summary>
        /// <param name="findPanelProperties"></param>
        /// <returns></returns>
        protected override FindControl CreateFindPanel(object findPanelProperties)
        {
            var findControl = new CustomFindControl(this, findPanelProperties);
            if (mShell != null) ((GarraTix.UI.IZennoDor)mShell).TranslateForm(findControl);

            findControl.FilterItemChanged += FilterItemChanged;

            return findControl;
        }

        /// <summary>
        /// Gets the current filter
        /// </summary>
        /// <returns><see cref="NotificationFilter"/>></returns>
        public NotificationFilter CurrentFilter
        {
            get
            {
                var findControl = FindPanel as CustomFindControl;
                if (findControl != null) return findControl.CurrentFilter;
                return NotificationFilter.All;
            }
        }

        /// <summary>
        /// Gets the name of a current view
        /// </summary>
        protected override string ViewName
        {
            get { return "Tech control"; }
        }

        /// <summary>
        /// Setup shell for translate
        /// </summary>
        /// <param name="shell"><see cref="GarraTix.IZennoDor"/></param>
        public void TakeShell(GarraTix.IZennoDor shell)
        {
            mShell = shell;
        }
    }   
}

internal class GridViewRegistrator : GridInfoRegistrator
{
    /// <summary>
    /// Creates an instance of CustomGridView
    /// </summary>
    /// <param name="ownerGrid"></param>
    /// <returns></returns>
    public override BaseView CreateView(GridControl ownerGrid)
    {
        return new ZennoDor.UI.Modules.TechControl.CustomGridControl.CustomGridView(ownerGrid);
    }

    /// <summary>
    /// Gets the name of a current view
    /// </summary>
    public override string ViewName
    {
        get { return "Tech control"; }
    }
}
