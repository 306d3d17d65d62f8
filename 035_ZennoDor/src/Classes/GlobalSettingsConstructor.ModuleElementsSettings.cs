using GarraTix;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Classes
{
  // The rest of GlobalSettingsConstructor, written from its callers (LoadModuleAsync, LoadSchemeModulesAsync, ModuleConstructor.AddModule).
  public partial class GlobalSettingsConstructor
  {
    // The settings objects kept in a store (the module's own settings as the scheme file holds them).
    protected static IAutoGRAPHSettings[] GettingFromXMLType(AutoGRAPHSettings[] stored)
    {
      return stored?.Select(s => s?.Settings).ToArray();
    }

    // Adds the settings that the module keeps in the elements of every list (devices, geofences, drivers, implements, tasks)
    // where they are missing and checks them:
    // the elements whose settings it changed go to the changed lists and make needRecompile true; what it reports goes to the log.
    public void LoadModuleElementsSettings(GlobalSettings settings, InstalledModule module, ref bool needRecompile,
      List<CompileValidateResult> compileLog, ChangedElementsContainer changed)
    {
      InstalledModule[] modules = { module };
      var lists = new (Elements elements, ElementType type, HashSet<System.Guid> changedGuids)[]
      {
        (settings.Devices, ElementType.Devices, changed.ChangedDevices),
        (settings.GeoFences, ElementType.GeoFences, changed.ChangedGeoFences),
        (settings.Drivers, ElementType.Drivers, changed.ChangedDrivers),
        (settings.Implements, ElementType.Implements, changed.ChangedImplements),
        (settings.Tasks, ElementType.Tasks, changed.ChangedTasks),
      };
      foreach (var list in lists)
      {
        if (list.elements?.Nodes == null)
          continue;
        // the module's settings of the list's root group and of its PID elements first, where they are missing
        fillSettingsLists(settings, list.elements.Nodes, module, list.type, ref needRecompile, compileLog, list.changedGuids);
        foreach (ElementNode node in list.elements.Nodes)
        {
          var result = node.validateSettings(modules, settings, list.type);
          if (result.changed)
          {
            needRecompile = true;
            list.changedGuids.Add(node.GUID);
          }
          compileLog?.AddRange(result.results);
        }
      }
    }

    // A geocode property holds a geofence by its GUID in the scheme file; loaded, it holds the geofence's node and name
    // (as the data handler reads it). A GUID of no geofence stays as it is.
    private static object ReplaceCachedObject(GlobalSettings globalSettings, ElementNode element, System.Guid guid)
    {
      GroupOrElementInfo geoFence = null;
      if (globalSettings.GeoFences?.ElementGuids?.TryGetValue(guid, out geoFence) == true && geoFence != null)
        return new System.Tuple<GroupOrElementInfo, string>(geoFence, geoFence.Name);
      return guid;
    }
  }
}
