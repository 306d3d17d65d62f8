/*
 * Supplies the settings template for a SettingsType and locale, and a resource dictionary built
 * from the global settings, the locale and a URL factory.
 */
namespace Map.Extensions.Settings
{
    using System.Collections.Generic;
    using GarraTix;
    using AutoGRAPH.Extensions;

    public interface IModuleSettingsTemplate
    {
        object GetTemplate(SettingsType stype, ILocale locale);

        Dictionary<string, object> GetResources(IGlobalSettings settings, ILocale locale, IUrlFactory urlFactory);
    }
}
