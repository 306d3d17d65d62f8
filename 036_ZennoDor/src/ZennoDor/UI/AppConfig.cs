/*
 * Reads and writes appSettings entries in the entry assembly's own config file. Writes either
 * update an existing key or add a new one, then save; failures are logged rather than thrown.
 * Reads open the file each time rather than using the cached section.
 */
using System.Configuration;
using System.Reflection;
using ZennoDor.Classes;

namespace ZennoDor.UI
{
    public static class AppConfig
    {
        public static void AddOrChange(string key, string value)
        {
            try
            {
                var config = ConfigurationManager.OpenExeConfiguration(Assembly.GetEntryAssembly().Location);

                KeyValueConfigurationElement e = config.AppSettings.Settings[key];

                if (e  != null)
                {
                    e.Value = value;
                }
                else
                {
                    config.AppSettings.Settings.Add(key, value);
                }

                // Saving writes the whole configuration back to the exe's config file.
                config.Save();
            }
            catch (System.Exception e)
            {
                GlobalSettings.LogError("AppConfig.AddOrChange", e);
            }
            finally
            {
                // Runs even after a failure, so the next ConfigurationManager.AppSettings read
                // reloads from disk instead of returning stale cached values.
                ConfigurationManager.RefreshSection("appSettings");
            }
        }

        public static string GetValue(string key)
        {
            KeyValueConfigurationElement setting = ConfigurationManager.OpenExeConfiguration(Assembly.GetEntryAssembly().Location).AppSettings.Settings[key];

            // A missing key yields null; unlike AddOrChange, open errors propagate to the caller.
            return setting != null ? setting.Value : null;
        }
    }
}
