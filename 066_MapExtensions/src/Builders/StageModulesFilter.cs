/*
 * Prunes a list of stage modules down to the items a caller-supplied predicate accepts and that
 * match the device's status parameters, rebuilding the children of tank and group items along the
 * way. Filter walks each module's items and sends tank items to updateTankInfo and group items to
 * updateGroupInfo, which fill children from designer parameters or status parameters. Designer
 * parameters are fetched lazily on first use and cached per instance. The modules passed in are
 * changed in place, and the returned array holds those same objects.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using Map.Extensions.Extenders;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Map.Extensions.Builders
{
    public class StageModulesFilter
    {
        private readonly AutoGRAPH.Extensions.IGlobalSettings settings;
        private readonly Guid itemUID;
        private DesignerParam[]? _designerParams;
        /// <summary>
        /// Cached after the first non-null fetch; while GetDesignerParams yields null, each access
        /// asks settings again.
        /// </summary>
        private DesignerParam[]? designerParams => _designerParams = _designerParams ?? settings.GetDesignerParams(itemUID)?.ToArray();

        public StageModulesFilter(AutoGRAPH.Extensions.IGlobalSettings settings, Guid itemUID)
        {
            this.settings = settings;
            this.itemUID = itemUID;
        }

        public AutoGRAPH.Extensions.StageModuleInfo[] Filter(AutoGRAPH.Extensions.StageModuleInfo[] stageModules, DevPrmInfo[] statusParams, Func<string, string, bool> stageFilter)
        {
            List<AutoGRAPH.Extensions.StageModuleInfo> result = new List<AutoGRAPH.Extensions.StageModuleInfo>();

            foreach (var ui in stageModules)
            {
                if (ui.Items != null)
                {
                    List<AutoGRAPH.Extensions.StageModuleInfo> items = new List<AutoGRAPH.Extensions.StageModuleInfo>();
                    foreach (var it in ui.Items)
                    {
                        // The predicate gets the module name and the item name, so callers can
                        // hide whole stages or single items.
                        if (stageFilter(ui.Name, it.Name))
                        {
                            // The summary item is kept with no status-parameter check.
                            if (it.Name == "__SUMMARY__")
                            {
                                items.Add(it);
                            }
                            else if (it.Name == "Tank")
                            {
                                // Tank items are kept even if no status parameter matches; their
                                // children come from designer parameters.
                                items.Add(updateTankInfo(it));
                            }
                            else if (it.IsGroup)
                            {
                                // Group items are kept unconditionally; only their children depend
                                // on the parameters.
                                items.Add(updateGroupInfo(it, statusParams));
                            }
                            else if (it.IsMask)
                            {
                                // A mask item survives if at least one status parameter name
                                // matches its mask pattern.
                                if (statusParams.Any(p => new MaskFinder(it.Parameter).FindMask(p.name)))
                                    items.Add(it);
                            }
                            else if (statusParams.Any(c => c.name == it.Parameter))
                                items.Add(it);
                        }
                    }
                    // Overwrites the module's own Items, so the caller's input array sees the
                    // pruned children too.
                    ui.Items = items.ToArray();
                }
                else
                    ui.Items = new AutoGRAPH.Extensions.StageModuleInfo[0];

                // Modules left with no items, including those whose Items was null, are dropped
                // from the result.
                if (ui.Items.Length > 0)
                    result.Add(ui);
            }

            return result.ToArray();
        }

        private AutoGRAPH.Extensions.StageModuleInfo updateTankInfo(AutoGRAPH.Extensions.StageModuleInfo it)
        {
            // Without designer parameters the item is returned untouched, and IsTank stays as it
            // was.
            if (designerParams == null)
                return it;
            it.IsTank = true;
            // Children are the non-group fuel-tank designer parameters, each reusing the tank's
            // image and taking its Guid from ParamGuid.
            it.Items = designerParams
                .Where(p => p.ParamGroupType == ParamGroupType.FUEL_TANKS && !p.IsGroup)
                .Select(p => new AutoGRAPH.Extensions.StageModuleInfo(p.ParamGuid, p.ParamField, it.Image, p.Description.ToString()) { Parameter = p.ParamField })
                .ToArray();
            return it;
        }
        private AutoGRAPH.Extensions.StageModuleInfo updateGroupInfo(AutoGRAPH.Extensions.StageModuleInfo it, DevPrmInfo[] statusParams)
        {
            if (it.IsMask)
            {
                // Takes parameters whose name starts with the mask text or matches it as a mask;
                // if none match, the existing Items are left as they are.
                var prms = statusParams
                    .Where(p => p.name.StartsWith(it.Parameter) || new MaskFinder(it.Parameter).FindMask(p.name))
                    .ToArray();
                if (prms.Any())
                    it.Items = prms
                        .Select(p => new AutoGRAPH.Extensions.StageModuleInfo(p.name.ToGuid(), p.name, it.Image, p.caption))
                        .ToArray();
            }
            else
            {
                // Because && binds tighter than ||, this matches a parameter whose parent group is
                // named like it.Parameter, or one named it.Parameter itself.
                var prm = statusParams.FirstOrDefault(c => c.parentGroup != null && c.parentGroup.name == it.Parameter || c.name == it.Parameter);
                if (prm == null)
                    return it;
                // Maps the found status parameter to the designer parameter with the same field
                // name, to learn its group type.
                var prmField = designerParams?.FirstOrDefault(p => string.Compare(p.ParamField, prm.name) == 0);
                if (prmField == null)
                    return it;
                // designerParams cannot be null here, since prmField came from it; the group
                // header of that type must exist before children are listed.
                var group = designerParams.FirstOrDefault(p => p.ParamGroupType == prmField.ParamGroupType && p.IsGroup);
                if (group != null)
                    it.Items = designerParams
                        .Where(p => p.ParamGroupType == group.ParamGroupType && !p.IsGroup)
                        .Select(p => new AutoGRAPH.Extensions.StageModuleInfo(p.ParamField.ToGuid(), p.ParamField, it.Image, p.Description.ToString()) { Parameter = p.ParamField })
                        .ToArray();
            }
            return it;
        }
    }
}
