/*
 * Grid control whose default view is the custom grid view. It adds CustomGridViewRegistrator to
 * the base registrations, so CreateView can resolve the "CustomGridView" name.
 */
using System.ComponentModel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;

namespace ZennoDor.UI.Modules.TechControl.CustomGridControl;

[ToolboxItem(true)]
public class CustomGridControl : GridControl
{
    protected override BaseView CreateDefaultView()
    {
        return CreateView("CustomGridView");
    }

    protected override void RegisterAvailableViewsCore(InfoCollection collection)
    {
        base.RegisterAvailableViewsCore(collection);
        collection.Add((BaseInfoRegistrator)new CustomGridViewRegistrator());
    }
}
