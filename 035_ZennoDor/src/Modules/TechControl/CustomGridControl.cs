/*
 * A grid control whose default view is created by name, with an extra Registrator added to the
 * views it can create.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using System.ComponentModel;

namespace ZennoDor.Modules.TechControl
{
	[ToolboxItem(true)]
	public class CustomGridControl : GridControl
	{
        public CustomGridControl()
        {
            
        }
        protected override BaseView CreateDefaultView()
        {
            // Constants.GridView is also the ViewName that CustomGridView reports.
            return this.CreateView(Constants.GridView);
        }
        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new Registrator());
        }
    } // CustomGridControl
}
