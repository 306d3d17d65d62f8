using DevExpress.XtraBars;
using DevExpress.XtraLayout.Utils;

namespace ZennoDor.UI
{
    // The designer's handlers of the classic view that no file held: the reverse of groupsListVerticalButton_ItemClick and
    // showDeviceDataButton_ItemClick, and the device data's page choice (as tabCheckItem_CheckedChanged chooses the tabs).
    public partial class ClassicControl
    {
        /// <summary>Puts the groups list back from the left panel to its place.</summary>
        private void groupsListHorizontalButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            var groupsListWidth = groupsListLeftItem.Width;
            mainLayoutControl.BeginUpdate();
            CentralLayoutControl.BeginUpdate();
            groupsListLeftItem.Visibility = LayoutVisibility.Never;
            groupsListLeftSplitterItem.Visibility = LayoutVisibility.Never;
            groupsListContentPanel.Parent = groupsListPanel;
            groupsListItem.Visibility = LayoutVisibility.Always;
            groupsListSplitterItem.Visibility = LayoutVisibility.Always;
            CentralLayoutControl.EndUpdate();
            mainLayoutControl.EndUpdate();
            groupsListItem.Width = groupsListWidth;
        }

        /// <summary>Hides the device data panel (its show button comes back).</summary>
        private void hideDeviceDataButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            mainLayoutControl.BeginUpdate();
            CentralLayoutControl.BeginUpdate();
            deviceDataItem.Visibility = LayoutVisibility.Never;
            deviceDataSplitterItem.Visibility = LayoutVisibility.Never;
            showDeviceDataButton.Visibility = BarItemVisibility.Always;
            CentralLayoutControl.EndUpdate();
            mainLayoutControl.EndUpdate();
        }

        /// <summary>Shows the device data page whose item was checked.</summary>
        private void deviceDataCheckItem_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (e.Item == devicePropsCheckItem)
            {
                devicePropsPanel.Visible = true;
                sensorDataPanel.Visible = false;
            }
            else if (e.Item == sensorDataCheckItem)
            {
                sensorDataPanel.Visible = true;
                devicePropsPanel.Visible = false;
            }
        }

        private sealed partial class ClickArgsHolder
        {
            /// <summary>The options window opens on the module class that the clicked options button names in its tag.</summary>
            internal void ApplyOptions(OptionsFormStore store)
            {
                store.selectedClassName = ClickArgs.Item.Tag as string;
            }
        }
    }
}
