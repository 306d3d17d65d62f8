/*
 * Grid control that the designer toolbox can offer. It creates its default view by requesting the
 * view name "CustomGridView" from its registered views. The available views are the base
 * registrations plus one added GridViewRegistrator.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils.Extensions;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using System.ComponentModel.Design;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Controls;
using DevExpress.Utils.Menu;
using System.Drawing.Design;

namespace ZennoDor.UI.Modules.TechControl.CustomGridControl
{
    [ToolboxItem(true)]
    public class CustomGridControl : GridControl
    {
        #region Protected methods

        protected override DevExpress.XtraGrid.Views.Base.BaseView CreateDefaultView()
        {
            return this.CreateView("CustomGridView");
        }

        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);
            // Base registrations are added first, so the default views stay available alongside
            // the added one.
            collection.Add(new GridViewRegistrator());
        }

        #endregion

        #region Public Constructors 
        /// <summary>
        /// Initializes a new instance of class CustomGridControl 
        /// </summary>
        public CustomGridControl(): base()
        {
        }
        #endregion
    }
}
