using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTab;
using ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    // The colourings' operations the sheet's tab handlers call: the last (empty) tab, once selected, takes a new colouring;
    // the header's plus button selects it; a dropped tab leaves the colourings in the tabs' new order.
    public partial class DeviceDataHandlerGrpIndOptTracksSheet
    {
        // a new colouring for the tab at the index, captioned as the tab is
        private void Operations(int index)
        {
            var colouring = new TrackColouring { Id = Guid.NewGuid() };
            colouring.caption = mainXtraTabControl.TabPages[index].Text;
            array.Insert(Math.Min(index, array.Count), colouring);
        }

        // the plus button: the last tab is selected (its selection adds the colouring and draws its card)
        private void AddPage(XtraTabControl tabControl)
        {
            if (tabControl.TabPages.Count == 0)
                tabControl.TabPages.Add(Removal);
            var last = tabControl.TabPages[tabControl.TabPages.Count - 1];
            if (tabControl.SelectedTabPage == last)
                MainXtraTabControl_SelectedPageChanged(tabControl, new TabPageChangedEventArgs(null, last));
            else
                tabControl.SelectedTabPage = last;
        }

        private void MainXtraTabControl_DragDrop(object sender, DragEventArgs e)
        {
            if (IsDragDrop && srcTabPage != null)
            {
                var index = ActiveTabIndex(srcTabPage);
                if (index >= 0 && index < array.Count && srcTabPageIndex >= 0 && srcTabPageIndex < array.Count && index != srcTabPageIndex)
                {
                    var colouring = array[srcTabPageIndex];
                    array.RemoveAt(srcTabPageIndex);
                    array.Insert(index, colouring);
                }
                srcTabPageIndex = index;
            }
            IsDragDrop = false;
            dragBoxFromMouseDown = Rectangle.Empty;
            for (var tab = 0; tab < mainXtraTabControl.TabPages.Count && tab < array.Count; tab++)
                mainXtraTabControl.TabPages[tab].Text = $"{tab + 1}{tabSeparator[0]}{array[tab].caption}";
        }
    }
}
