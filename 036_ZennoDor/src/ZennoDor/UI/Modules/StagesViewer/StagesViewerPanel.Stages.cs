using System.Linq;
using DevExpress.XtraBars;

namespace ZennoDor.UI.Modules.StagesViewer
{
    public partial class StagesViewerPanel
    {
        /// <summary>A tab's item in the stages menu (its caption, image and index set by the caller): a click selects the tab.</summary>
        private BarCheckItem AddInfoTripInMenu()
        {
            var item = new BarCheckItem(barManagerControl);
            item.ItemClick += barItem_ItemClick;
            barStages.LinksPersistInfo.Add(new LinkPersistInfo(item));
            return item;
        }

        /// <summary>The shell the tabs work through, for the panel and its viewers.</summary>
        private void ApplyShell(GarraTix.IZennoDor baseShell)
        {
            shell = (GarraTix.UI.IZennoDor)baseShell;
            foreach (StagesViewerControl control in GetControls())
                control.Shell = shell;
        }

        /// <summary>The columns editor, when it is open, follows the selected tab's viewer.</summary>
        private void ActivateShowColumForm()
        {
            if (columnsEditForm == null || !columnsEditForm.Visible)
                return;
            var tag = xtraTabControlStagesPanel.SelectedTabPage?.Tag as StageTabData;
            if (tag?.viewer == null)
                return;
            foreach (StagesViewerControl control in GetControls().Where(c => c != tag.viewer))
                control.ClearEditFormEvents();
            tag.viewer.RefreshEditForm();
        }
    }
}
