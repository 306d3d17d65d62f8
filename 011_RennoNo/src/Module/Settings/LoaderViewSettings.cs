/*
 * Settings class with no members besides an empty constructor.
 */
namespace RennoNo.Module.Settings {
    public class LoaderViewSettings {
        public LoaderViewSettings() {
        }
    }
}
