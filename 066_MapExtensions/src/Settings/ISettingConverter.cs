/*
 * Converts a module setting and hooks into its update. Convert builds a settings object from an
 * installed module, the preload result and a UTC offset, and BeforeUpdate and AfterUpdate run on
 * either side of a modification.
 */
namespace Map.Extensions.Settings
{
    using AutoGRAPH.Extensions;
    using ZennoDor;
    using DBLayer;
    using Map.Extensions.Models;

    public interface ISettingConverter
    {
        object Convert(InstalledModule module, PreloadObjectResult r, System.TimeSpan UTCOffset, object settingsObject);

        /// <summary>
        /// BeforeUpdate receives the DBStorage, while AfterUpdate instead receives the original
        /// settings object alongside the new one.
        /// </summary>
        bool BeforeUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, DBStorage stg, object settingsObject);

        bool AfterUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, object settingsObject, object originalSettingsObject);
    }
}
