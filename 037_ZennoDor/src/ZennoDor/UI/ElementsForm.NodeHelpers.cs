/*
 * Private helpers for the element form that read the element tree control and the main-image
 * module's settings. GetMainImage asks the configured selector module for an element's grouped
 * common settings and returns the main image from the first entry, or null. The other methods wrap
 * single tree calls for visible position, focus and element ID.
 */
using System;
using System.Linq;

using DevExpress.XtraTreeList.Nodes;

using GarraTix;

using modsExtender = ZennoDor.Extenders.InstalledModuleExtenders;

namespace ZennoDor.UI
{
    public partial class ElementsForm : CustomSetupForm
    {
        private static readonly char[] SearchSeparators = new char[] { ' ', '\t' };

        private GarraTix.MainImageProps GetMainImage(GarraTix.ElementType elementType, Guid elementId)
        {
            // With no selector module configured, the result is null.
            if (AppBootstrap.Settings.mainImageSelectorModule != null)
            {
                GarraTix.IAutoGRAPHSettings[] settings = modsExtender.getGroupableCommonSettings(
                    AppBootstrap.Settings.mainImageSelectorModule, elementId, GarraTix.InheritType.Partial, null, this.nodesById, true, out _);

                if (settings != null)
                {
                    ZennoDor.Modules.MainImageSelector.GrpElmComSettings commonSettings =
                        settings.FirstOrDefault() as ZennoDor.Modules.MainImageSelector.GrpElmComSettings;

                    if (commonSettings != null)
                        return commonSettings.mainImage;
                }
            }

            return null;
        }

        private int GetVisibleIndex(TreeListNode node)
        {
            return this.elementTree.GetVisibleIndexByNode(node);
        }

        private bool IsNotFocusedNode(TreeListNode node)
        {
            return node != this.elementTree.FocusedNode;
        }

        private Guid GetNodeId(TreeListNode node)
        {
            // The cast throws InvalidCastException if a node's data record is not an
            // ElementTreeViewNode.
            return ((ElementTreeViewNode)this.elementTree.GetDataRecordByNode(node)).ID;
        }
    }
}
