/*
 * Trip-selector setting converter. Convert returns the settings as given. BeforeUpdate changes the
 * passed GrpDevIndSettings in place, giving every day-of-week trip sharer a description built from
 * its caption with the individual caption switched on, and then returns false. AfterUpdate also
 * returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using AutoGRAPH.Extensions;
using ZennoDor;
using ZennoDor.Modules.TripsSelector;
using DBLayer;
using Map.Extensions.Extenders;
using Map.Extensions.Models;

namespace Map.Extensions.Settings.Converters
{
    class TripSelector_GrpInd: ISettingConverter
    {
        public object Convert(InstalledModule module, PreloadObjectResult r, TimeSpan UTCOffset, object settingsObject)
        {
            return settingsObject;
        }

        public bool BeforeUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, DBStorage stg, object settingsObject)
        {
            if (!(settingsObject is GrpDevIndSettings template) || template.splittersArray == null)
                return false;

            // Groups with a null Splitters list are skipped. Only splitters whose settings are a
            // List<TripSharerByDayOfWeek> are changed.
            foreach (var gitem in template.splittersArray.Where(p=>p.Splitters!=null))
            {
	            foreach (var splitter in gitem.Splitters)
	            {
		            if (splitter.settings is List<TripSharerByDayOfWeek> es)
			            es.ForEach(p => p.description = new StoreMultiCaption {IndividualCaption = p.caption, UseIndividualCaption = true});
	            }
            }

            return false;
        }

        public bool AfterUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, object settingsObject, object originalSettingsObject)
        {
            return false;
        }
    }
}
