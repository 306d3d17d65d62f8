/*
 * Supplies the property registry settings: a default template of fresh registry-property,
 * tare-table and tare-table-item objects, plus the localized repository-type column items as value
 * and display-text pairs.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using System.Collections.Generic;
using System.Linq;
using CLIDText = Localization.LIDText;

namespace Map.Extensions.Settings.Resources
{
  internal class MST_PropertyRegistry : IModuleSettingsTemplate
  {
    public object GetTemplate(SettingsType stype, ILocale locale)
    {
      // Only ModuleDefault gets the template; every other settings type gets null.
      return stype == SettingsType.ModuleDefault ?
      (object)new {
          pReg = new RegistryProperty(),
          pTarr = new TareTable(),
          pTarrItem = new TareTableItem()
        }
        :
        null;
    }

    public Dictionary<string, object> GetResources(IGlobalSettings settings, ILocale locale, IUrlFactory urlFactory)
    {
      return new Dictionary<string, object>
      {
        {"repositoryTypeGridColumnItems",locale.LocalizationStorage.CommonFields.RepositoryTypeGridColumnItems.Select(p=> new CLIDText(p.Value, p.Display)).ToArray() }
      };
    }
  }
}
