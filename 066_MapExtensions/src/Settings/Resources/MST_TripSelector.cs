/*
 * Feeds the trip-division settings editor. For the ModTripSelect type, GetTemplate returns a
 * validated TripSharer plus one blank item per division kind, each carrying the description from
 * that kind's default settings. GetResources returns the lookup lists the editor binds to:
 * division kinds, join directions, month and abbreviated day names, geofence conditions, geofence
 * types, the geofence tree and the default settings for each division kind. The division-kind list
 * property drives both the resource list and the templates helper, while the GetTemplate items
 * array is sized and filled separately.
 */
using GarraTix;
using ZennoDor.Modules.TripsSelector;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Map.Extensions.Settings;
using AutoGRAPH.Extensions;

namespace Map.Extensions.Settings.Resources
{
    internal class MST_TripSelector : IModuleSettingsTemplate
    {
        /// <summary>
        /// Builds a new array on every read: eleven division kinds paired with localized captions,
        /// in the same order as the items in GetTemplate.
        /// </summary>
        Localization.LIDText[] repositoryTypeGridColumnItems
        {
            get
            {
                return new Localization.LIDText[]
                {
                new Localization.LIDText(TripSharerType.ByDateTime, Localizer.Settings.TSByDateTime),
                new Localization.LIDText(TripSharerType.DayOfYear, Localizer.Settings.TSByDayOfYear),
                new Localization.LIDText(TripSharerType.DayOfMonth, Localizer.Settings.TSByDayOfMonth),
                new Localization.LIDText(TripSharerType.DayOfWeek, Localizer.Settings.TSByDayOfWeek),
                new Localization.LIDText(TripSharerType.TimeOfDay, Localizer.Settings.TSByTimeOfDay),
                new Localization.LIDText(TripSharerType.ByCondition, Localizer.Settings.TSByCondition),
                new Localization.LIDText(TripSharerType.ByChangeNoYes, Localizer.Settings.TSByChangeYesNo),
                new Localization.LIDText(TripSharerType.ByChangeStatus, Localizer.Settings.TSByChangeStatus),
                new Localization.LIDText(TripSharerType.ByGeoFence, Localizer.Settings.TSByGeoFence),
                new Localization.LIDText(TripSharerType.ByAreas, Localizer.Settings.TSByAreas),
                new Localization.LIDText(TripSharerType.ByImplements, Localizer.Settings.TSByImplement),
                };
            }
        }

        public object GetTemplate(SettingsType stype, ILocale locale)
        {
            if (stype == SettingsType.ModTripSelect)
            {
                #region

                // The top-level sharer starts with the by-date-time description and is validated
                // before it is returned.
                var sharer = new TripSharer()
                {
                    description = getDescription<TripSharerByDateTime>(TripSharerType.ByDateTime)
                };
                sharer.validateSettings();

                // Fixed size of eleven; the indexes follow the order of
                // repositoryTypeGridColumnItems, so a new kind needs a slot here and an entry
                // there.
                var s = new TripSharerItem[11];
                s[0] = new TripSharerByDateTime()
                {
                    description = getDescription<TripSharerByDateTime>(TripSharerType.ByDateTime)
                };
                s[1] = new TripSharerByDayOfYear()
                {
                    description = getDescription<TripSharerByDayOfYear>(TripSharerType.DayOfYear)
                };
                s[2] = new TripSharerByDayOfMonth()
                {
                    description = getDescription<TripSharerByDayOfMonth>(TripSharerType.DayOfMonth)
                };
                s[3] = new TripSharerByDayOfWeek()
                {
                    description = getDescription<TripSharerByDayOfWeek>(TripSharerType.DayOfWeek)
                };
                s[4] = new TripSharerByTimeOfDay()
                {
                    description = getDescription<TripSharerByTimeOfDay>(TripSharerType.TimeOfDay)
                };
                s[5] = new TripSharerByCondition()
                {
                    description = getDescription<TripSharerByCondition>(TripSharerType.ByCondition)
                };
                // The change-of-yes/no, change-of-status and implement kinds have no class of
                // their own; they reuse TripSharerByCondition, with the kind passed to its
                // constructor.
                s[6] = new TripSharerByCondition(TripSharerType.ByChangeNoYes)
                {
                    description = getDescription<TripSharerByCondition>(TripSharerType.ByChangeNoYes)
                };
                s[7] = new TripSharerByCondition(TripSharerType.ByChangeStatus)
                {
                    description = getDescription<TripSharerByCondition>(TripSharerType.ByChangeStatus)
                };
                s[8] = new TripSharerByGeoFence()
                {
                    description = getDescription<TripSharerByGeoFence>(TripSharerType.ByGeoFence)
                };
                s[9] = new TripSharerByAreas()
                {
                    description = getDescription<TripSharerByAreas>(TripSharerType.ByAreas)
                };
                s[10] = new TripSharerByCondition(TripSharerType.ByImplements)
                {
                    description = getDescription<TripSharerByCondition>(TripSharerType.ByImplements)
                };

                // Returned as an anonymous object whose properties are sharer and items.
                return new { sharer, items = s };

                #endregion
            }

            return null;
        }

        private StoreMultiCaption getDescription<T>(TripSharerType type) where T : TripSharerItem
        {
            // The default settings are treated as a sequence whose first element must be a
            // CustomTripSharer: an empty sequence makes First throw InvalidOperationException, and
            // any other element type throws InvalidCastException.
            return ((CustomTripSharer)((System.Collections.IEnumerable)TripSharer.getDefaultSettings(type)).Cast<object>().First()).description;
        }

        public Dictionary<string, object> GetResources(IGlobalSettings settings, ILocale locale, IUrlFactory urlFactory)
        {
            // Same cast as in the device-data handler resources: the first entry of the common
            // module settings for cars, whose types list feeds geofenceTypes.
            var mddh = (ZennoDor.Modules.DeviceDataHandler.ModComSettings)settings.CurrentDataHandler.ShellProvider.GetMySettings(SettingsType.ModCommonSettings, ElementType.Car)[0];

            var ci = CultureInfo.CurrentUICulture.DateTimeFormat;
            // Abbreviated day names of the current UI culture; dayNames pairs each name with its
            // index, and .NET puts Sunday at index 0, so a seven-name culture gives ids 0 to 6.
            var rdnames = ci.AbbreviatedDayNames;

            // In geofenceTypes, a "-" entry with id 0 comes first and duplicate values are
            // dropped, keeping the first, so a module type with id 0 is hidden behind "-". All
            // types are listed, visible or not, and null module settings leave only "-".
            return new Dictionary<string, object>()
            {
                ["repositoryTypeTripDividerItems"] = repositoryTypeGridColumnItems,
                ["repositoryJoinToGridColumnItems"] = new Localization.LIDText[]
                {
                new Localization.LIDText((TripJoinTo)0, Localizer.Settings.JoinByPrev),
                new Localization.LIDText((TripJoinTo)1, Localizer.Settings.JoinByNext),
                },
                ["monthNames"] = Localizer.GetMonthNames(false).Select(p => new Localization.LIDText(p.ID, p.Name)).ToArray(),
                ["dayNames"] = Enumerable.Range(0, rdnames.Length).Select(p => new Localization.LIDText(p, rdnames[p])).ToArray(),
                ["repositoryGFCondGridColumnItems"] = new Localization.LIDText[]
                {
                new Localization.LIDText((GFShareCondition)0, Localizer.Settings.GFCondNone),
                new Localization.LIDText((GFShareCondition)1, Localizer.Settings.GFCondArrival),
                new Localization.LIDText((GFShareCondition)2, Localizer.Settings.GFCondDeparture),
                new Localization.LIDText((GFShareCondition)3, Localizer.Settings.GFCondInside),
                new Localization.LIDText((GFShareCondition)4, Localizer.Settings.GFCondOutside),
                },
                ["geofenceTypes"] = new Localization.LIDText[] { new Localization.LIDText(0, "-") }.Concat(mddh?.types?.Select(p => new Localization.LIDText(p.id, p.caption)) ?? Array.Empty<Localization.LIDText>()).GroupBy(p => p.Value).Select(p => p.First()).ToArray(),
                ["geofences"] = settings.GetElementsTree(settings.ID, GarraTix.ElementType.GeoFence),
                ["templates"] = getTemplates(),
            };

            // Local function run once while the dictionary is built; each division kind becomes an
            // entry holding the kind as an int together with TripSharer's default settings for
            // that kind.
            object[] getTemplates()
            {
                return repositoryTypeGridColumnItems.Select(p => (object)new { type = (int)(TripSharerType)p.Value, settings = TripSharer.getDefaultSettings((TripSharerType)p.Value) }).ToArray();
            }
        }
    }
}
