/*
 * Cleans track coloring settings before an update by removing duplicate color rules from the main
 * and online track lists, changing the settings object in place. Convert passes the object
 * through, and AfterUpdate does nothing.
 */
using GarraTix;
using ZennoDor;
using ZennoDor.Classes;
using AutoGRAPH.Extensions;
using ZennoDor.Modules.DeviceDataHandler;
using DBLayer;
using Map.Extensions.Models;
using System;
using System.Linq;

namespace Map.Extensions.Settings.Converters
{
    /// <summary>
    /// DeviceDataHandler: TrackColoring (Раскраска трека)
    /// </summary>
    internal class DeviceDataHandler_TrackColoring : ISettingConverter
    {
        public object Convert(InstalledModule module, PreloadObjectResult r, TimeSpan UTCOffset, object settingsObject)
        {
            return settingsObject;
        }

        public bool BeforeUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, DBStorage stg, object settingsObject)
        {
            if (!(settingsObject is TrackColoringSettings setting))
            {
                return false;
            }

            // Rules with the same operator and value collapse to the first one in list order. For
            // example, two entries with operator 1 and value 50 leave only the earlier one.
            if (setting.mainTrackColoring?.fewColors != null)
            {
                setting.mainTrackColoring.fewColors = setting.mainTrackColoring.fewColors
                    .GroupBy(p => $"{(int)p.oper} _{p.value}").Select(p => p.First()).ToArray();
            }

            if (setting.mainTrackColoring?.oneColors != null)
            {
                // One-color rules are matched on value alone. A null section or list is skipped.
                setting.mainTrackColoring.oneColors = setting.mainTrackColoring.oneColors.GroupBy(p => p.value).Select(p => p.First()).ToArray();
            }

            if (setting.onlineTrackColoring?.oneColors != null)
            {
                setting.onlineTrackColoring.oneColors = setting.onlineTrackColoring.oneColors.GroupBy(p => p.value).Select(p => p.First()).ToArray();
            }
            if (setting.onlineTrackColoring?.fewColors != null)
            {
                setting.onlineTrackColoring.fewColors = setting.onlineTrackColoring.fewColors
                    .GroupBy(p => $"{(int)p.oper}_{p.value}").Select(p => p.First()).ToArray();
            }

            // True is returned for any TrackColoringSettings, even when no list needed trimming.
            return true;
        }

        public bool AfterUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, object settingsObject, object originalSettingsObject)
        {
            return false;
        }
    }
}
