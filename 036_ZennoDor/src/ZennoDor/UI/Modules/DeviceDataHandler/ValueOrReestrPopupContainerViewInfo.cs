/*
 * View info for the ValueOrReestr editor with the base behaviour; the parameterless constructor
 * binds it to a new plain RepositoryItem.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace ZennoDor.UI.Modules.DeviceDataHandler;

public class ValueOrReestrPopupContainerViewInfo : PopupContainerEditViewInfo
{
    public ValueOrReestrPopupContainerViewInfo()
        : base(new RepositoryItem())
    {
    }

    public ValueOrReestrPopupContainerViewInfo(RepositoryItem item)
        : base(item)
    {
    }
}
