using DevExpress.XtraBars;
using DevExpress.XtraLayout.Utils;

namespace ZennoDor.UI
{
    // The designer's handlers of the classic view that no file held: the reverse of groupsListVerticalButton_ItemClick and
    // showDeviceDataButton_ItemClick, and the device data's page choice (as tabCheckItem_CheckedChanged chooses the tabs);
    // the panel a module's control goes to (035's twin FindControl, on this view's panels).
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
                devicePropsPanel.Visible = devicePropsCheckItem.Checked;
                sensorDataPanel.Visible = !devicePropsCheckItem.Checked;
            }
            else if (e.Item == sensorDataCheckItem)
            {
                sensorDataPanel.Visible = sensorDataCheckItem.Checked;
                devicePropsPanel.Visible = !sensorDataCheckItem.Checked;
            }
        }

        /// <summary>
        /// The panel that hosts a module's control (GetControlType is its reverse): the selectors and the player by their
        /// interface, the viewers by their type name; any other module goes to the tech control's "other" page.
        /// </summary>
        internal System.Windows.Forms.Control GetModulePanel(ZennoDor.InstalledModule module)
        {
            if (module.Module is GarraTix.IDeviceSelector)
                return groupsListContentPanel;
            if (module.Module is GarraTix.ITimeSpanSelector)
                return timeSpanPanel;
            if (module.Module is GarraTix.ITripsSelector)
                return tripsListPanel;
            if (module.Module is GarraTix.IDeviceProvider)
                return tcReceivingPanel;
            if (module.Module is GarraTix.IViewersPlayer)
                return mapControl.playerPanel;
            if (module.Module is GarraTix.IViewer)
            {
                switch (module.ModuleInfo.TypeName)
                {
                    case "DataPointsREpoRt":
                        return devicePropsPanel;
                    case "DataPoints_Visual":
                    case "DataPointsList_Visual":
                        return sensorDataPanel;
                    case "TCStages_Visual":
                        return tcStagesPanel;
                    case "ACCELERATION_Visual":
                    case "RPM_Visual":
                        return mapControl.iPanel;
                    case "GPS.LAT-LONG.MAP_Visual":
                        return mapControl.mPanel;
                    case "SPEED_Visual":
                        return mapControl.graphPanel;
                    case "Events_Visual":
                        return entriesListPanel;
                }
            }
            return tcOtherPanel;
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
