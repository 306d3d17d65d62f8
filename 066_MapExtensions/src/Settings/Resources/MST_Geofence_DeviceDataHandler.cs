/*
 * Supplies geofence settings for the device data handler: a default object for module-level
 * settings and the lookup lists the settings editor binds to. GetResources reads common settings
 * from the current data handler, builds the geofence tree, and adds type, return-type,
 * hatch-style, fuel-unit and operator lists.
 */
using GarraTix;
using GarraTix.Localization;
using AutoGRAPH.Extensions;
using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using Localization;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using CLIDText = Localization.LIDText;

namespace Map.Extensions.Settings.Resources
{
  internal class MST_Geofence_DeviceDataHandler : IModuleSettingsTemplate
  {
    public MST_Geofence_DeviceDataHandler()
    {
    }
    public object GetTemplate(SettingsType stype, ILocale locale)
    {
      // Only ModuleDefault gets the four-section default object; any other settings type gets
      // null.
      if(stype == SettingsType.ModuleDefault)
        return new
        {
          mainSettings = new GFFixingSettings { checkDays = FDayOfWeek.All, fixationTime = -666 },
          typeSettings = new GFSpeedCtrlSettings { name = "" },
          propertySettings = new GFPropsSettings { name = "" },
          styleSettings = new GFStyleSettings()
        };
      else
        return null;
    }

    public Dictionary<string, object> GetResources(IGlobalSettings settings, ILocale locale, IUrlFactory urlFactory)
    {
      // Takes the first entry of the group-level common settings; if it or its types list is null,
      // geofenceTypes below becomes null rather than an empty array.
      var x = (ModComSettings)settings.CurrentDataHandler.ShellProvider.GetMySettings(SettingsType.CurrentCommonSetings, ElementType.Group, Guid.Empty, InheritType.FromGroup)[0];
      var loc = locale.LocalizationStorage.CommonFields;
      // Only visible geofence types are listed, and a blank caption falls back to the id, so a
      // type with id 5 and caption " " shows as "5".
      return new Dictionary<string,object>
      {
        {"geofences", settings.GetElementsTree(settings.ID,ElementType.Geofence) },
        {
          "geofenceTypes",x?.types?.Where(t=>t.visible).Select(t=> new CLIDText(t.id,string.IsNullOrWhiteSpace(t.caption) ? t.id.ToString() : t.caption)).ToArray()
        },
        { "returnTypes",Enum.GetValues(typeof(ReturnType)).Cast<ReturnType>().Select(t=> new CLIDText(t,t.ToString())).ToArray() },
        { "hatchStyles",getHatchStyles(urlFactory)},
        { "moving",new []
          {
            new CLIDText(0, loc.str_None),
            new CLIDText(1, loc.str_LitresPerHour),
            new CLIDText(2, loc.str_LitresPer100km),
            new CLIDText(3, loc.str_Litres)
          }},
        { "parking",new []
          {
            new CLIDText(0, loc.str_None),
            new CLIDText(1, loc.str_LitresPerHour),
            new CLIDText(2, loc.str_Litres)
          }},
        { "operators", BasicSettings.OperatorLookUpEditItems.ToNameItems() }
      };
    }

    /// <summary>
    /// Puts a -1 "none" entry with an empty icon first, then one entry per distinct HatchStyle
    /// number; Distinct is needed because Enum.GetValues also returns alias names sharing a value,
    /// and each URL ends in the number, e.g. "/1.png" for Vertical.
    /// </summary>
    private CLIDText[] getHatchStyles(IUrlFactory urlFactory)
    {
      return (new CLIDText[]{
        new CLIDText(-1,urlFactory.StatusIcons + "Empty.png")//пункт "отсутствует"
      }).Concat(
       Enum.GetValues(typeof(HatchStyle)).Cast<HatchStyle>().Distinct().Select(value => new CLIDText((int)value,
                                       urlFactory.Action("Hatch", "Image", new { color = ""})
                                         + "/" + ((int)value).ToString() + ".png"))).ToArray();
    }


  }
}
