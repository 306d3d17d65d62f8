/*
 * Holds a device's name, serial and registration number together with its implement tracks and a
 * time span. The shell-backed constructor fills the identity fields from the shell's node info and
 * properties registry.
 */
using GarraTix;
using System;

namespace AutoGRAPHFieldsProcessing
{
   public class DeviceImplements
   {
      public Guid Guid;
      public string DeviceName;
      public int DeviceSerialNo;
      public string DeviceRegNumber;
      public ImplementTrackPoints[] Implements;
      public ReportTimeSpan GeoFenceTime;
      public DeviceImplements() {}

      public DeviceImplements(Guid guid, IZennoDor shellProvider)
      {
         Guid = guid;
         // Without a shell only Guid is set, and the name, serial and registration keep their
         // defaults.
         if (shellProvider is null)
            return;

         var dbData = shellProvider.GetElementNodeInfo(ElementType.device, guid);
         DeviceName = dbData.Name;
         // A device the shell reports no serial number for gets 0.
         DeviceSerialNo = shellProvider.GetSerialNumber(guid) ?? 0;
         var dev = new RegistryProperty(ResourceStrings.GetString(23595));
         shellProvider.PropertiesRegistry.GetProps(ElementType.device, guid, false, dev, DateTime.MinValue);
         DeviceRegNumber = dev.value as string;
      }
   }
}
