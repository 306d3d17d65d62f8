/*
 * Builds the stage-module list for one organization. It checks the user's stage-view right, loads
 * that organization's settings, and edits the loaded modules in place before returning them. Only
 * modules with child items are edited; modules whose Items is null come back unchanged.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using DBLayer;
using DBLayer.Interfaces;
using BrariNo;
using AutoGRAPH.Extensions;
using Map.Extensions.Models;

namespace Map.Extensions.Extenders
{
    public static class GlobalSettingsContainer_Extenders
    {
        public static StageModuleInfo[] GetSchemaSettings( this IGlobalSettingsContainer settingsContainer, ISystemParams systemParams, int orgId, IUserInfo currentUser)
        {
            // Without the right to view stages in the organization, the caller gets an empty array
            // rather than null.
            var allowedOrg = currentUser.AllowedOrg(RoleRights.CarStagesView, orgId, false);
            if (allowedOrg == null)
                return new StageModuleInfo[0];

            // Settings are looked up by the UID of the organization object that the rights check
            // returned, not by the raw orgId argument.
            var schemaGlobals = settingsContainer.Get(allowedOrg.UID);
            var stageModules = schemaGlobals.GetStageModules(false);
            var sIter = stageModules.Where(p=>p.Items!=null).ToArray();

            if (sIter.Any())
            {
                // Unless the flag hides it, a summary entry is placed ahead of the first module's
                // existing items, so it is listed first there.
                if (!systemParams.Flags.HasFlag( SystemParamFlags.HideStageSummary))
                    sIter[0].Items = new[] { new StageModuleInfo(Guid.Empty, @"__SUMMARY__", "Status ready.png", AutoGRAPH.Extensions.Localizer.Common.Summary) {IsGroup = false, IsMask = true, Parameter = "__SUMMARY__", Items = null }
                        }.Concat(sIter[0].Items).ToArray();

                // The modules with items and all of their children that have a null or empty image
                // get Empty.png.
                foreach (var fil in sIter.Concat( sIter.Where(p => p.Items != null).SelectMany(p => p.Items)).Where(p => string.IsNullOrEmpty(p.Image)).ToArray())
                    fil.Image = "Empty.png";
            }
            else
                sIter = stageModules;

            // The edits above changed these same objects, so the returned array carries them.
            return stageModules;
        }
    }
}
