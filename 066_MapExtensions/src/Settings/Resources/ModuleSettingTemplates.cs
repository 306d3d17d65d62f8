/*
 * Maps each module class and element type to the template object that supplies its settings
 * defaults and editor resources. The registry is a static, read-only table built once; callers
 * pass an installed module and an element type to TryGetValue, which finds the module's row and
 * then the element type's entry.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using ZennoDor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Map.Extensions.Settings.Resources
{
  using TypedModuleSettingsTemplates = Dictionary<ElementType, IModuleSettingsTemplate>;
  public class ModuleSettingTemplates
  {
    /// <summary>
    /// Keys are module classes, values map element types to templates; each pairing holds its own
    /// template instance, and TripsSelector is registered for Device only.
    /// </summary>
    static readonly System.Collections.Generic.Dictionary<Type, TypedModuleSettingsTemplates> moduleSettingTemplates =
      new System.Collections.Generic.Dictionary<Type, TypedModuleSettingsTemplates>
      {
      {
        typeof(ZennoDor.Modules.PropertiesRegistry.PropertiesRegistry), new TypedModuleSettingsTemplates (){
          { ElementType.Device, new MST_PropertyRegistry() },
          { ElementType.Geofence, new MST_PropertyRegistry() },
          { ElementType.PropertiesRegistry, new MST_PropertyRegistry() },
          { ElementType.Zone, new MST_PropertyRegistry() },
          { ElementType.Task, new MST_PropertyRegistry() }
      }
      },

      {
        typeof(ZennoDor.Modules.TripsSelector.TripsSelector), new TypedModuleSettingsTemplates (){
          { ElementType.Device, new MST_TripSelector() }
      }
      },
      {
        typeof(ZennoDor.Modules.DeviceDataHandler.DeviceDataHandler), new TypedModuleSettingsTemplates (){
          { ElementType.Device, new MST_Device_DeviceDataHandler() },
          { ElementType.Geofence, new MST_Geofence_DeviceDataHandler () },
          { ElementType.Task, new MST_Task_DeviceDataHandler() }
      }
      },
      {
        typeof(ZennoDor.Modules.ElementSelector.DeviceSelector), new TypedModuleSettingsTemplates (){
          { ElementType.Device, new MST_ElementSelector() },
          { ElementType.Geofence, new MST_ElementSelector() },
          { ElementType.PropertiesRegistry, new MST_ElementSelector() },
          { ElementType.Zone, new MST_ElementSelector() },
          { ElementType.Task, new MST_ElementSelector() }
      }
      },
      {
        typeof(BeldaNo.PropertyCard), new TypedModuleSettingsTemplates (){
          { ElementType.Device, new MST_PropertyCard() },
          { ElementType.Geofence, new MST_PropertyCard() },
          { ElementType.PropertiesRegistry, new MST_PropertyCard() },
          { ElementType.Zone, new MST_PropertyCard() },
          { ElementType.Task, new MST_PropertyCard() }
      }
      }
    };


    public static IModuleSettingsTemplate TryGetValue(InstalledModule module, ElementType elementType)
    {
      // Matches by type full name with a linear scan rather than by Type equality or dictionary
      // lookup; with no match, FirstOrDefault yields a default pair whose Value is null.
      var templates = moduleSettingTemplates.FirstOrDefault(p => p.Key.FullName == module.Module.GetType().FullName).Value;
      // Null when the module is not registered or has no template for this element type, e.g.
      // TripsSelector with Geofence.
      return templates != null && templates.TryGetValue(elementType, out var r) ? r : null;
    }
  }
}
