/*
 * Gathers a group node's id, name, parent name and serial number, together with the first matching
 * settings object of each kind, into one record. ToServerDeviceItem turns that record into the
 * ServerDeviceItem that the loader compares and locks.
 */
using System;
using System.Linq;
using GarraTix;
using ZennoDor.Modules.OnlineDeviceProvider;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    public sealed class GSFN_IntermediateItem
    {
        public readonly Guid Id;
        public readonly Int32? serial;
        public readonly String name;
        public readonly String group;
        public readonly DataSortSettings settingsSort;
        public readonly DataSourceSettings settingsSource;
        public readonly DevIndSettings settingsDevice;
        public readonly GroupOrElementInfo[] childrens;

        /// <summary>
        /// A null settings array leaves its fields null. GetServerDevices passes null for
        /// devIndSettings, so settingsDevice stays null there.
        /// </summary>
        public GSFN_IntermediateItem(
            GroupOrElementInfo from,
            int? serial,
            IAutoGRAPHSettings[] _grpDevIndSettings,
            IAutoGRAPHSettings[] devIndSettings,
            GroupOrElementInfo[] childrens = null)
        {
            Id = from.GUID;
            name = from.Name;
            // Nodes without a parent get an empty group name.
            group = from.Parent != null ? from.Parent.Name : "";
            if (_grpDevIndSettings != null)
                settingsSort = _grpDevIndSettings.OfType<DataSortSettings>().FirstOrDefault();
            if (_grpDevIndSettings != null)
                settingsSource = _grpDevIndSettings.OfType<DataSourceSettings>().FirstOrDefault();

            if (devIndSettings != null)
                settingsDevice = devIndSettings.OfType<DevIndSettings>().FirstOrDefault();

            this.serial = serial;

            this.childrens = childrens;
        }

        public ServerDeviceItem ToServerDeviceItem()
        {
            // A missing serial becomes 0 and a missing password becomes "". The final flag is true
            // only when both source and sort settings exist and sortData is set.
            return new ServerDeviceItem(Id, serial.GetValueOrDefault(), name, group, settingsDevice == null ? "" : settingsDevice.password, settingsSource != null && settingsSort != null && settingsSort.sortData);
        }
    }
}
