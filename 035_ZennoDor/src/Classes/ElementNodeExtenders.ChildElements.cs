using System.Linq;
using GarraTix;

namespace ZennoDor.Classes
{
    public static partial class ElementNodeExtenders
    {
        /// <summary>
        /// KMLExporter calls it between GetKMLStyle and GetKMLObjectWithStyle for each element it exports, then adds the
        /// style to the file by its ID. It is in no file; written from its name and use: an element without a style of
        /// its own takes the style of the first of its child elements that has one.
        /// </summary>
        public static void SetChildElementsToObject(this ElementNode node, GlobalSettings settings, ref KML.KMLStyle style)
        {
            if (style != null || node.Children is null) return;
            foreach (var child in node.Children.OfType<ElementNode>())
                if ((style = child.GetKMLStyle(settings)) != null) return;
        }
    }
}
