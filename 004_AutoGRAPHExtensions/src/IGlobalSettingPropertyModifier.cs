/*
 * Contract for applying property sets, keyed by element Guid, to elements of one ElementType,
 * using the given settings, time zone and locale. T must derive from BaseOrganizationItem, and a
 * Guid array is returned.
 */
namespace AutoGRAPH.Extensions {
    using System;
    using GarraTix;
    using System.Collections.Generic;
    using ServiceShared;
    using ZennoDor.Classes;
    using AutoGRAPHService;
    using DBLayer;
    using ElementType = GarraTix.ElementType;

    public interface IGlobalSettingPropertyModifier {
        Guid[] SetProperties<T>(IGlobalSettings settings, TimeZoneInfo tzinfo, ILocale locale, ElementType elementType, Dictionary<System.Guid, RPropertySetItem[]> properties)
            where T : BaseOrganizationItem;
    }
}
