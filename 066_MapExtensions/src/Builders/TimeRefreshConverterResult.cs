/*
 * Carries the output of a refresh conversion, namely an optional organization, the filtered cars,
 * and optional property values keyed by object Guid and then property name, in read-only fields
 * set only by the constructor.
 */
using DBLayer;
using System;
using System.Collections.Generic;

namespace Map.Extensions.Builders
{
    public class TimeRefreshConverterResult
    {
        internal readonly AllowedOrgItem? Org;
        internal readonly SimpleObjectItem[] FilteredCars;
        internal readonly Dictionary<Guid, Dictionary<string, string>>? PropertyValues;
        internal TimeRefreshConverterResult(AllowedOrgItem? org, SimpleObjectItem[] filteredCars, Dictionary<Guid, Dictionary<string, string>>? propertyValueValues)
        {
            Org = org;
            FilteredCars = filteredCars;
            PropertyValues = propertyValueValues;
        }
    }
}
