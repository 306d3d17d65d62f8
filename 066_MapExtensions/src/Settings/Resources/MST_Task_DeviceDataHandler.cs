/*
 * Supplies the device-data rule settings editor with a blank transmitter template and with lookup
 * lists: the geofence tree, visible geofence types, the parameter tree of the matching vehicle,
 * and fixed logic operations, comparison operators and switch conditions. GetResources opens a
 * read-only database storage from the global service container and uses it to find the vehicle and
 * its parameters. It disposes that storage before returning.
 */
using GarraTix;
using GarraTix.Classes;
using AutoGRAPH.Extensions;
using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using DBLayer;
using Map.Extensions.Models;
using Microsoft.Extensions.DependencyInjection;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Map.Extensions.Settings.Resources
{
    internal class MST_Task_DeviceDataHandler : IModuleSettingsTemplate
    {
        /// <summary>
        /// Only the TransmitMessageParams settings type has a template here; any other type yields
        /// null.
        /// </summary>
        public object GetTemplate(SettingsType stype, ILocale locale)
        {
            if (stype == SettingsType.TransmitMessageParams)
                return new TransmitterProtocolDescription();

            return null;
        }

        public Dictionary<string, object> GetResources(IGlobalSettings settings, ILocale locale, IUrlFactory urlFactory)
        {
            // Takes the first entry of the common device-data module settings for cars; its types
            // list supplies the geofence types below.
            var mddh = (ZennoDor.Modules.DeviceDataHandler.ModComSettings)settings.CurrentDataHandler.ShellProvider.GetMySettings(SettingsType.ModCommonSettings, ElementType.Car)[0];
            var container = ZennoDor.Classes.GlobalSettings.Container;

            var dbhlp = container.GetService<DBStorageReadonly>();
            try
            {
                var model = new MRuleHelper(dbhlp, container, null!, urlFactory, timeZoneInfo: TimeZoneInfo.Utc);
                // Only a top-level record qualifies: IDC must equal the settings ID and IDG must
                // be null.
                var c = dbhlp.Cars.FirstOrDefault(p=>p.IDC== settings.ID && p.IDG==null).ThrowIfNull(Localizer.Common.CantFindObject);
                var parmnode = model.GetParamsNode(c.ID);

                // Geofence types keep visible entries only and fall back to the numeric id when
                // the caption is blank; the key is null when the module settings or their types
                // are null.
                return new Dictionary<string, object>()
                {
                    ["geofences"] = settings.GetElementsTree(settings.ID, GarraTix.ElementType.GeoFence),

                    ["geofenceTypes"] = mddh?.types?.Where(t => t.visible).Select(t => new Localization.LIDText(t.id, string.IsNullOrWhiteSpace(t.caption) ? t.id.ToString() : t.caption)).ToArray(),

                    ["params"] = parmnode,
                    ["operations"] = new NameItem[]
                {
                new (0, "AND"),
                new (1, "OR"),
                new (2, "XOR")
                },
                    ["operators"] = new LookUpEditItem[]
                {
                new (Operator.MoreOrEqual, ">"),
                new (Operator.LessOrEqual, "<"),
                new (Operator.Greater,"≥"),
                new (Operator.Less,"≤"),
                new (Operator.Equal, "="),
                new (Operator.NotEqual,"≠"),
                }.ToNameItems(),
                    ["conditions"] = new NameItem[] { new (0, "OFF -> ON"), new (1, "ON -> OFF"), new (2, "ON"), new (3, "OFF") },
                };
            }
            finally
            {
                // Runs even when the car lookup throws; the parameter node that reads the storage
                // is computed before this point.
                dbhlp?.Dispose();
            }
        }
    }
}
