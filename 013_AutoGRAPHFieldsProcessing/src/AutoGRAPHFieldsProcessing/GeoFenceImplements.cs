/*
 * Groups per-device implement data for one geofence. GetDevicesImplements returns a new array, so
 * editing that array leaves the internal list unchanged.
 */
using System;
using System.Collections.Generic;

namespace AutoGRAPHFieldsProcessing
{
   public class GeoFenceImplements
   {
      public Guid Guid;
      readonly List<DeviceImplements> devicesImplements = new();
      public GeoFenceImplements(Guid guid) => Guid = guid;

      public DeviceImplements[] GetDevicesImplements() => devicesImplements.ToArray();
      public void AddDeviceImplements(DeviceImplements deviceImplements) => devicesImplements.Add(deviceImplements);
   }
}
