/*
 * Fills car items with their cached stage modules and trip splitters for the current user. Update
 * loads the user's visible-tab map once. For each car it then takes stages from the cache or
 * builds them in updateStageModules, which filters the configured stages by the car's
 * status-bearing parameters and that map.
 */
using GarraTix;
using GarraTix.Classes;
using GarraTix.Extenders;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using DBLayer;
using DBLayer.Interfaces;
using Map.Extensions.Models;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using static AutoGRAPH.Extensions.Extenders.ExtendersWebPublic;

namespace Map.Extensions.Builders
{
  public class StageModulesBuilder
  {
    private readonly IGlobalSettings settings;

    private readonly ICacheStore cache;

    private readonly StageModuleInfo[] stages;

    private static readonly TimeSpan CACHE_STAGE_MODULES = TimeSpan.FromMinutes(5);

    public StageModulesBuilder(IGlobalSettings settings, StageModuleInfo[] stages, ICacheStore cache)
    {
      this.settings = settings;
      this.cache = cache;
      this.stages = stages;
    }

    public MobileSubNodeItem[] Update(MobileSubNodeItem[] items, IUserInfo currentUser)
    {
      // Loaded lazily from the first car's organization setting and reused for every later car in
      // the list.
      Dictionary<string, string[]> onlyTabs = null;
      // Splitters for all cars are fetched in one call; cars without an entry get an empty array
      // below.
      var splitters = settings.GetTripSelectorSettings(items.Where(p => p.IsCar).Select(p => p.UID).ToArray());

      foreach (var item in items)
      {
        if (item.IsCar)
        {
          if (onlyTabs == null)
          {
            //webSettings section with not typed json
            var onlyTabsJson = currentUser.Settings.Get(SettingType.StageModulesPublic, item.IDC, "{}");

            onlyTabs = onlyTabsJson.FromJson<Dictionary<string, string[]>>(() => new Dictionary<string, string[]>());
          }

          // Cached for five minutes under a key built from the setting type, item ID and user ID.
          item.Stages = cache.Get<JStageModuleInfo[]>(
            CacheStoreExtenders.CreateKey(SettingType.StageModulesPublic.ToString(), item.ID, currentUser.ID),
            () => updateStageModules(item.UID, onlyTabs),
            CACHE_STAGE_MODULES
          );

          item.Splitters = splitters.TryGetValue(item.UID, out var stts) ? stts : new NameItem[0];
        }
      }
      return items;
    }

    private JStageModuleInfo[] updateStageModules(Guid itemUID, Dictionary<string, string[]> onlyTabs)
    {
      // Null parameter results count as empty; only parameters with statuses are passed to the
      // filter.
      var devParams = settings.GetParams(itemUID, DevPrmsType.Number | DevPrmsType.Virtual | DevPrmsType.Custom)?.Flatten();
      var visibleParams = (devParams ?? (new DevPrmInfo[0]))
          .Where(p => p.hasStatuses)
          .ToArray();

      // An empty tab map shows every stage; otherwise a stage shows only if listed under its
      // module, e.g. {"m1":["s1"]} shows m1/s1 but hides m1/s2 and every stage of m2.
      Func<string, string, bool> visibility = onlyTabs.Any()
        ? new Func<string, string, bool>((stageModule, stage) =>
        {
          return onlyTabs.TryGetValue(stageModule, out var stages) && stages.Contains(stage);
        })
        : new Func<string, string, bool>((stageModule, stage) => { return true; });

      var filter = new StageModulesFilter(settings, itemUID).Filter(stages, visibleParams, visibility);

      return filter.Select(p => new JStageModuleInfo(p)).ToArray();
    }
  }
}
