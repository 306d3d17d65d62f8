using GarraTix;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI
{
    // The element editor's members that its other files use and no file held, written from their callers.
    public partial class ElementsForm
    {
        /// <summary>
        /// Gives one node (pasted or imported) its image, as RefreshImages does for the whole list.
        /// </summary>
        private void treeList_SetImageAndState(ElementTreeViewNode node)
        {
            if (!ImagesEnabled)
                return;
            GarraTix.Extenders.ImageCollection images = AppBootstrap.AppSettings.GetModuleImages(SelectedElementType)[1];
            if (images != null)
                ElementTreeViewNode.SetImageIndexes(new[] { node }, SelectedElementType, new GetImageProps(FindMainImage), images);
        }

        /// <summary>
        /// Shows the module pages of the focused element and option (the 037 twin calls it ShowOptionsPage and
        /// fillElementState): the loading panel stands until the page timer ticks and OnSearchTimerTick builds the
        /// pages; immediately builds them as soon as the present event is done (a module's page may be the caller); popup opens the option's menu over the pages afterwards.
        /// </summary>
        private void FillPropertyNode(bool popup, bool immediately)
        {
            PopupPending = popup;
            LoadingPanel.Visible = true;
            if (immediately)
                BeginInvoke(new System.Action(() => OnSearchTimerTick(this, System.EventArgs.Empty)));
            else
                RestartSearchTimer();
        }

        /// <summary>
        /// A selected node for the export: it is left out when its parent node is selected too.
        /// </summary>
        private sealed class ExportSearchContext
        {
            public TreeListNode Target;

            public bool IsChildOfTarget(TreeListNode node) => node == Target.ParentNode;
        }

        /// <summary>
        /// A selected node for the map view: it is left out when its parent node is selected too.
        /// </summary>
        private sealed class NodeSearchContext
        {
            public TreeListNode Parent;

            public bool IsChildOfParentNode(TreeListNode node) => node == Parent.ParentNode;
        }
    }
}
