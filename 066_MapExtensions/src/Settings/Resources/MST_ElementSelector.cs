/*
 * Provides the element-selector settings template, which has no template object and one resource:
 * the comparison operators paired with the symbols shown for them.
 */
using GarraTix;
using GarraTix.Localization;
using AutoGRAPH.Extensions;
using Localization;
using System.Collections.Generic;
using CLIDText = Localization.LIDText;

namespace Map.Extensions.Settings.Resources
{
  internal class MST_ElementSelector : IModuleSettingsTemplate
  {
    public object GetTemplate(SettingsType stype, ILocale locale)
    {
      // Null for every settings type, so callers get no default template from this class.
      return null;
    }

    public Dictionary<string, object> GetResources(IGlobalSettings settings, ILocale locale, IUrlFactory urlFactory)
    {
      return new Dictionary<string, object>
      {
        {"operatorLookUpEditItems", new CLIDText[]{
          new CLIDText(Operator.NotEqual, "≠"),
          new CLIDText(Operator.Equal, "="),
          new CLIDText(Operator.LessOrEqual, "≤"),

          new CLIDText(Operator.Greater, ">"),
          new CLIDText(Operator.MoreOrEqual, "≥"),
          new CLIDText(Operator.Less, "<"),
        }}
      };
    }
  }
}
