/*
 * Gives the property card no template object for any settings type and one resource,
 * propertyTypes, built by turning each localized repository-type column item into a value and
 * display-text pair.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using System.Collections.Generic;
using System.Linq;
using CLIDText = Localization.LIDText;

namespace Map.Extensions.Settings.Resources
{
  internal class MST_PropertyCard : IModuleSettingsTemplate
  {
    public object GetTemplate(SettingsType stype, ILocale locale)
    {
      return null;
    }

    public Dictionary<string, object> GetResources(IGlobalSettings settings, ILocale locale, IUrlFactory urlFactory)
    {
      return new Dictionary<string, object>
      {
        {"propertyTypes",locale.LocalizationStorage.CommonFields.RepositoryTypeGridColumnItems.Select(p=> new CLIDText(p.Value, p.Display)).ToArray() }
      };
    }
  }
}
