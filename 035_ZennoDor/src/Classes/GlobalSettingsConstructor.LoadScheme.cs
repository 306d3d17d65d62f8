using System.Threading.Tasks;
using GarraTix;

namespace ZennoDor.Classes
{
    public partial class GlobalSettingsConstructor
    {
        /// <summary>
        /// Opens a scheme into the settings (036's SchemeOpeningController, 004's settings service): the scheme itself
        /// (identity and dates from its store, when the settings hold none yet), its modules and then its devices,
        /// geofences, drivers, implements and tasks from their stores (LoadSchemeModulesAsync, which gives the
        /// elements the modules' settings: setting the lists again here dropped those).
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

            return result;
        }
    }
}
