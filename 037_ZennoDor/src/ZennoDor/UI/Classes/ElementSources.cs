/*
 * Builds the UI's element source by handing the element type and settings to the base, then
 * reusing the bootstrap's element tree nodes.
 */
using ZennoDor.Classes;

using ElementType = GarraTix.ElementType;

namespace ZennoDor.UI.Classes
{
    public class ElementSources : ZennoDor.Classes.ElementSources
    {
        #region Constructors 

        public ElementSources(ElementType elementType, GlobalSettings settings)
            : base(elementType, (ZennoDor.Classes.GlobalSettings)settings)
        {
            ElementTreeViewNodes = AppBootstrap.ElementTreeNodes;
        }

        #endregion
    }
}
