/*
 * Delegate signatures for looking up an element's settings, properties, property tables, serial
 * number and device time zone, each keyed by a GUID and a setup mode.
 */
using System;
using GarraTix;

namespace ZennoDor.FastReportsExtFunctions
{
  public delegate object GetMySettingsDelegate(SettingsType type, ElementType element, Guid guid, InheritType inherit, InstalledModule iModule, ElementType setupMode);

  /// <summary>
  /// Returns nothing, so any result has to come back through the props array or other state.
  /// </summary>
  public delegate void GetPropsDelegate(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps, RegistryProperty[] props, DateTime dt);

  public delegate void GetPropsTableDelegate(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps, RegistryProperty props, bool getSinglePropsNotAsTable = false);

  public delegate int? GetSerialNumber(Guid guid, ElementType setupMode);

  public delegate TimeZoneInfo GetTimeZoneDeviceDelegate(Guid guid, InheritType inherit, ElementType setupMode);
}
