/*
 * Copies selected calculated-parameter definitions from one source car's settings into the same
 * settings slot of several target cars. The constructor resolves the source car and the target
 * cars whose organizations the user may change. Execute reads the source parameters and keeps only
 * those picked by the paste list. For each target, mergeParametersToNode merges them by name,
 * writes and validates the settings, and reserializes the car's ConfigStore. Execute returns the
 * updated car records, or an empty array when there is nothing to copy or no editable target.
 */
using AutoGRAPH.Extensions;
using ZennoDor;
using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using DBLayer;
using DBLayer.Interfaces;
using Map.Extensions.Models;
using Newtonsoft.Json;
using NLog;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using Shared;
using AutoGRAPH.Extensions.Extenders;
using Map.Extensions.Extenders;
using System;

namespace Map.Extensions.Builders
{
  public class PasteParameterMerger
  {
    public const string SETTINGS_NAME = "ZennoDor.Modules.DeviceDataHandler.CalcPrmsSettings";
    private readonly IGlobalSettingsContainer settingsContainer;
    private readonly ILogger logger;
    /// <summary>
    /// Stays null when no requested target car is editable by the user, which makes Execute return
    /// an empty array.
    /// </summary>
    private readonly PreloadObjectResult objectTo;
    private readonly PreloadObjectResult objectFrom;

    public PasteParameterMerger(IGlobalSettingsContainer settingsContainer, DBStorage stg, IUserInfo currentUser,
      ILogger logger, int nodeId, int[] targetPelriMex)
    {
      this.logger = logger;
      this.settingsContainer = settingsContainer;

      // Throws when the source car is missing or the user lacks view rights on its organization.
      var objFrom = stg.Cars.Find(nodeId).ThrowIfNull(Localizer.Common.CantFindObject);
      var accessFrom = currentUser.AllowedOrg(RoleRights.View, objFrom.IDC, false).ThrowIfNull(Localizer.Common.AccessDenied);
      this.objectFrom = new PreloadObjectResult(accessFrom, new BaseOrganizationItem[] { objFrom }, ElementType.Car);

      // Each distinct organization is checked once for change rights, then cars from rejected
      // organizations are dropped. Example: cars 1 and 2 in org X and car 3 in org Y, with rights
      // only on X, leave cars 1 and 2.
      var targetCars = stg.Cars.Where(p => targetPelriMex.Contains(p.ID)).ToArray();
      var editableOrgs = targetCars.Select(p => p.IDC).Distinct()
        .Where(idc => currentUser.AllowedOrg(RoleRights.CarChange, idc, true) != null).ToArray();
      targetCars = targetCars.Where(p => editableOrgs.Contains(p.IDC)).ToArray();
      if (targetCars.Any())
      {
        // Access comes from the first remaining car's organization and covers the whole target
        // set, so Execute reads target settings from that one organization.
        var accessTo = currentUser.AllowedOrg(RoleRights.CarChange, targetCars.First().IDC, true);

        this.objectTo = new PreloadObjectResult(accessTo, targetCars, ElementType.Car);
      }
    }

    private DBCar mergeParametersToNode(IGlobalSettings settings, DBCar target, DeviceParametersGroup[] parmsToInsert,
      IAutoGRAPHSettings[] defaultSettings, int settingsIndex)
    {
      var currentProvider = settings.CurrentDataHandler.ShellProvider;

      //allow multiple device objects
      var targetSettings = currentProvider.GetMySettings(SettingsType.DataArray, ElementType.Car, target.UID)
        ?? new IAutoGRAPHSettings[defaultSettings.Length];

      // A fresh array is all null, so a target without stored settings falls back to the default
      // CalcPrmsSettings object; the same happens when the slot holds another type.
      var calcParms = targetSettings[settingsIndex] as CalcPrmsSettings ?? (CalcPrmsSettings)defaultSettings[settingsIndex];

      calcParms.parameters = mergeCollections(new List<DeviceParametersGroup>(calcParms.parameters ?? new DeviceParametersGroup[0]), parmsToInsert).ToArray();

      targetSettings[settingsIndex] = calcParms;

      // Only Ok and NoChange pass silently; any other result is logged as a warning and the method
      // still goes on to validation and serialization.
      var ssr = currentProvider.SetMySettings(targetSettings, SettingsType.DataArray, ElementType.Car, target.UID);
      switch (ssr)
      {
      case SetSettingsResult.Ok:
      case SetSettingsResult.NoChange:
        break;
      default:
        logger.Warn("{0}: Can't change settings {1}/{2}: {3}", "PasteParameters", ElementType.Car, target.UID, ssr);
        break;
      }
      var errors = new List<string>();

      // Validation errors only reach the debug log and do not stop the merge.
      var valid = settings.CurrentDataHandler.Module.SettingsObjectValidate(currentProvider, targetSettings, errors, target.UID);
      logger.Debug("{0}: SettingsObjectValidate: needToRecompile={1}", "PasteParameters", valid.needRecompile);
      foreach (var e in errors)
      {
        logger.Debug("{0}: SettingsObjectValidate: {1}", "PasteParameters", e);
      }
      var currentNode = (settings.GetElements(ElementType.Car, true)
        .TryGetElement(target.UID, out var el) ? (ElementNode)el : null)
        .ThrowIfNull("Can't find element: " + target.UID);

      // Element nodes serialize through ElementStore's own Serialize, other node types through
      // GroupStore; the result replaces ConfigStore on the returned car.
      var store = currentNode.Type == GroupNodeType.Element
        ? new ElementStore(currentNode) : new GroupStore(currentNode);

      target.ConfigStore = currentNode.Type == GroupNodeType.Element
        ? ((ElementStore)store).Serialize() : store.Serialize();


      return target;
    }

    /// <summary>
    /// Matches by case-insensitive name: a matching stored entry is replaced in place, otherwise
    /// the new entry is appended. Example: stored [Speed, Fuel] with insert [fuel, Temp] gives
    /// [Speed, fuel, Temp].
    /// </summary>
    private List<DeviceParametersGroup> mergeCollections(List<DeviceParametersGroup> storedParms, DeviceParametersGroup[] parmsToInsert)
    {
      // The asm and byDesigner changes below apply to what CloneObject returns, not to the array
      // passed in.
      parmsToInsert = parmsToInsert.CloneObject();

      foreach (var parmToInsert in parmsToInsert)
      {
        if (parmToInsert is DeviceParameter ipp)
        {
          int itemIdx = storedParms.FindIndex(p => string.Compare(ipp.name, p.name, StringComparison.InvariantCultureIgnoreCase) == 0);

          ipp.asm.asm = null;
          ipp.byDesigner = false;

          if (itemIdx < 0) storedParms.Add(ipp);
          else storedParms[itemIdx] = ipp;
        }
        else
        {
          int itemIdx = storedParms.FindIndex(p => string.Compare(parmToInsert.name, p.name, StringComparison.InvariantCultureIgnoreCase) == 0);

          if (itemIdx < 0) storedParms.Add(parmToInsert);
          else storedParms[itemIdx] = parmToInsert;
        }
      }

      return storedParms;
    }

    /// <summary>
    /// Number, Virtual, Custom and their combined flag match only a paste item of type Number;
    /// Boolean and Enum need an exact match; any other list value never matches.
    /// </summary>
    private bool isListMatched(DeviceParameter deviceParameter, PasteParameterItem parmItem)
    {
      switch (deviceParameter.list)
      {
      case DevPrmsType.Number:
      case DevPrmsType.Virtual:
      case DevPrmsType.Custom:
      case DevPrmsType.Number | DevPrmsType.Virtual | DevPrmsType.Custom:
        return (DevPrmsType)parmItem.Type == DevPrmsType.Number;
      case DevPrmsType.Boolean:
        return (DevPrmsType)parmItem.Type == deviceParameter.list;
      case DevPrmsType.Enum:
        return (DevPrmsType)parmItem.Type == deviceParameter.list;
      default: return false;
      }
    }

    //only visiable parameters
    private DeviceParametersGroup[] filter(DeviceParametersGroup[] elementParameters, PasteParameterItem[] parmList)
    {
      // Keeps an element if any paste item selects it. A group item selects DeviceParameters whose
      // non-empty groupName equals its name, and non-parameter groups with that name. A plain item
      // selects a DeviceParameter with that name whose type passes isListMatched. All comparisons
      // ignore case.
      return elementParameters.Where(deviceParm =>
      {
        foreach (var pi in parmList)
        {
          if (pi.IsGroup)
          {
            if (deviceParm is DeviceParameter dp)
            {
              if (!string.IsNullOrEmpty(dp.groupName) && string.Compare(dp.groupName, pi.Name, StringComparison.InvariantCultureIgnoreCase) == 0)
              {
                return true;
              }
            }
            else if (string.Compare(deviceParm.name, pi.Name, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
              return true;
            }
          }
          else
          {
            if (deviceParm is DeviceParameter dp && string.Compare(dp.name, pi.Name, StringComparison.InvariantCultureIgnoreCase) == 0 && isListMatched(dp, pi))
            {
              return true;
            }
          }
        }

        return false;
      }).ToArray();
    }

    public DBCar[] Execute(PasteParameterItem[] parmList)
    {
      IGlobalSettings frmSettings = settingsContainer.Get(objectFrom.Org.UID);
      var fromSttngs = frmSettings.CurrentDataHandler.GetModuleSettings(SettingsType.DataArray, ElementType.Car, objectFrom.Item.UID, true)
        .OfType<CalcPrmsSettings>().FirstOrDefault()?.parameters;

      if (fromSttngs == null || objectTo == null)
      {
        return new DBCar[0];
      }

      // OrderBy is stable and sorts false first, so non-parameter groups are merged before
      // individual parameters, each keeping its source order.
      var selectedParams = filter(fromSttngs, parmList).OrderBy(p => p is DeviceParameter).ToArray();

      var toSettings = settingsContainer.Get(objectTo.Org.UID);
      var defaulSetts = toSettings.CurrentDataHandler.Module.GetSettingsObject(toSettings.CurrentDataHandler.ShellProvider,
        SettingsType.DataArray, ElementType.Car).ThrowIfNull("Can't find GetSettingsObject: {0}", SettingsType.DataArray);

      var settingIndex = defaulSetts.GetSettingsIndex(SETTINGS_NAME);

      var result = new List<DBCar>();

      foreach (var t in objectTo.Items)
      {
        var n = mergeParametersToNode(toSettings, (DBCar)t, selectedParams, defaulSetts, settingIndex);
        result.Add(n);
      }
      return result.ToArray();
    }

  }
}
