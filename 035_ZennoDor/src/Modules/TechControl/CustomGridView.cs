/*
 * A grid view whose find panel is expected to be a CustomFindControl. It hands that panel to the
 * shell, if one was given through TakeShell, and forwards the panel's filter changes.
 */
using System;
using GarraTix;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Controls;
using DevExpress.XtraGrid.Views.Grid;

namespace ZennoDor.Modules.TechControl
{
    public class CustomGridView : GridView
    {
        /// <summary>
        /// Overwritten by each constructor, so it refers to the last view built.
        /// </summary>
        public static CustomGridView Instance;

        public CustomGridView()
        {
            Instance = this;
        }

		public CustomGridView(GridControl ownerGrid) : base(ownerGrid)
        {
            Instance = this;
        }

        protected override FindControl CreateFindPanel(object findPanelProperties)
        {
            var findPanelView = base.CreateFindPanel(findPanelProperties) as CustomFindControl;
            if (shell != null)
            {
                shell.FindQueryCtrl(findPanelView);
            }
            // Copies the handlers subscribed to this view's event at this moment, so handlers
            // added later do not reach this panel.
            findPanelView.FilterItemChanged += FilterItemChanged;
            return findPanelView;
        }

        public NotificationFilter CurrentFilter
        {
            get
            {
                var view = FindPanel as CustomFindControl;
                if (view != null)
                {
                    return view.CurrentFilter;
                }
                // Also returned before a find panel exists.
                return NotificationFilter.All;
            }
        }

        protected override string ViewName { get { return Constants.GridView; } }

        public void TakeShell(IZennoDor shell)
        {
            this.shell = shell;
        }

        public event EventHandler<EventArgs> FilterItemChanged;

        private IZennoDor shell;
    }
}
