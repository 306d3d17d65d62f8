/*
 * Lists saved device elements from an IZennoDor source with their serial numbers and stored
 * passwords. GetDevices keeps only nodes of Saved type. It drops those with no serial number
 * through GetSerialNumberAndElement, then reads each device's own loading settings in
 * GetDeviceInfo. The node list is fetched once, but the per-node lookups run again each time the
 * result is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.Extenders;
using RennoNo.Module.Settings;
using ServerProtocol.AtgParsing;
using ServerProtocol.Universal.Version3;

namespace RennoNo
{
    public class ZennoDorDevicePasswordProvider : IDevicePasswordProvider
    {
        private readonly IZennoDor m_ZennoDor;

        public ZennoDorDevicePasswordProvider(IZennoDor shellProvider)
        {
            m_ZennoDor = shellProvider;
        }

        public IEnumerable<DeviceInfo> GetDevices()
        {
            // A null source or a null node list gives an empty array instead of null.
            IEnumerable<DeviceInfo> result =
                m_ZennoDor?.GetElementNodes(ElementType.Device, default(System.Guid), true)
                    ?.Where(e => GroupNodeType.Saved == e.Type)
                    .Select(GetSerialNumberAndElement)
                    .Where(e => e != null)
                    .Select(GetDeviceInfo)
                ?? new DeviceInfo[0];
            return result;
        }

        private Tuple<int, GroupOrElementInfo> GetSerialNumberAndElement(GroupOrElementInfo e)
        {
            int? sn = m_ZennoDor.GetSerialNumber(e.GUID);
            if (!sn.HasValue)
            {
                return null;
            }

            return new Tuple<int, GroupOrElementInfo>(sn.Value, e);
        }
        
        private DeviceInfo GetDeviceInfo(Tuple<int, GroupOrElementInfo> e)
        {
            DevIndSettings settings = m_ZennoDor.GetMySettings(SettingsType.LoadingIndSettings, ElementType.Device,
                                               e.Item2.GUID, InheritType.SelfOnly).To<DevIndSettings>();
            // Password stays null when the settings lookup gives null.
            return new DeviceInfo() { SerialNumber = e.Item1, Password = settings?.Password};
        }
    }
}
