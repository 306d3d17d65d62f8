using System.Threading.Tasks;
using GarraTix;

namespace ZennoDor.Classes
{
    public partial class GlobalSettingsConstructor
    {
        /// <summary>
        /// Opens a scheme into the settings (036's SchemeOpeningController, 004's settings service): the scheme itself
        /// (identity and dates from its store, when the settings hold none yet), its modules (LoadSchemeModulesAsync),
        /// then its devices, geofences, drivers, implements and tasks from their stores.
        /// </summary>
        public async Task<SchemeLoadingResult> LoadSchemeAsync(GlobalSettings settings, SchemeOpeningResult scheme)
        {
            var store = scheme.SchemeStore;
            if (settings.CurrentScheme == null && store != null)
                settings.CurrentScheme = new AGScheme(null, store.GUID)
                {
                    Created = store.Created,
                    Modified = store.Modified,
                    CreatedByVersion = store.CreatedByVersion,
                    ForceUpdate = store.ForceUpdate
                };

            var result = await LoadSchemeModulesAsync(settings, scheme);

            settings.Devices.Set(scheme.DevicesStore.ToElementNodeList(ElementType.Device, settings));
            LoadGeofences(settings, scheme.GeoFencesStore);
            settings.Drivers.Set(scheme.DriversStore.ToElementNodeList(ElementType.Driver, settings));
            settings.Implements.Set(scheme.ImplementsStore.ToElementNodeList(ElementType.Implement, settings));
            settings.Tasks.Set(scheme.TasksStore.ToElementNodeList(ElementType.Task, settings));
            return result;
        }
    }
}
