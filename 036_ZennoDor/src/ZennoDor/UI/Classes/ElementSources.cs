/*
 * Specializes the shared element source for the UI: after the base constructor runs, it sets
 * ElementTreeViewNodes to AppBootstrap.ElementNodesByGuid.
 */
using GarraTix;
using GarraTix.UI;
using DevExpress.XtraTreeList;
using BrariNo;
using ZennoDor.UI.Modules.DeviceDataHandler;
using ZennoDor.Modules.SerialNumberSelector;
using ZennoDor.Extenders;
using ZennoDor.UI.SchemeUserRightsManager;
using ZennoDor.UI.Classes;
using ZennoDor.UI;

namespace ZennoDor.UI.Classes
{
    public class ElementSources : ZennoDor.Classes.ElementSources
    {
        public ElementSources(ElementType elementType, GlobalSettings settings) : base(elementType, settings)
        {
            ElementTreeViewNodes = global::AppBootstrap.ElementNodesByGuid;
        }
    }
}
