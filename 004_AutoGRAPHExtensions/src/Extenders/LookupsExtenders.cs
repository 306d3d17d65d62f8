/*
 * Builds lookup-editor item arrays from parameter descriptions and a fixed list of named time
 * periods. A null source gives an empty array rather than null.
 */
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;

namespace AutoGRAPH.Extensions.Extenders
{
    public static class LookupsExtenders
    {
        public static LookUpEditItem[] ToLookups(this IEnumerable<AdditionalParamItem> items)
        {
            // Each item's id is the integer value of its additional-parameter type.
            return items?.Select(p => new LookUpEditItem((int)p.additionalParamType, p.Display)).ToArray() ?? new LookUpEditItem[0];
        }

        public static LookUpEditItemEx[] ToLookups(this IEnumerable<DesignerParam> items)
        {
            // Group headers are dropped, so only selectable parameters appear.
            return items?.Where(p => !p.IsGroup).Select(p =>
            {
                var item = new LookUpEditItemEx(p.ParamGuid, p.ParamField, p.ExpressionTitle, p.ParamDescription) { IsBase = p.paramType == ParamType.Base };
                // Expression parameters also carry the comparison flag and their wrapped
                // sub-parameters. When prms is null, data stays null.
                if (p is DesignerParamExpression expression)
                {
                    item.SupportCompare = expression.ParamForComparsion;
                    item.data = expression.prms?.Select(pr => new AGBaseMemberPrmEx(pr)).ToArray();
                }
                return item;
            }).ToArray() ?? new LookUpEditItemEx[0];
        }

        /// <summary>
        /// The pelrimex are fixed codes rather than positions, so the display order here can change
        /// without changing what an id means.
        /// </summary>
        public static NameItem[] GetTimePeriods(this Web.Localization.Common l)
        {
            // The 15 entries use each id from 0 through 14 exactly once, so callers must match on
            // the id, not on the array index.
            return new[]
            {
                new NameItem(0, l.PeriodUserDefined),
                new NameItem(7, l.PeriodSinceStartHour),
                new NameItem(1, l.PeriodSinceStartDay),
                new NameItem(2, l.PeriodSinceStartWeek),
                new NameItem(13, l.PeriodSinceStartDecade),
                new NameItem(3, l.PeriodSinceStartMonth),
                new NameItem(8, l.PeriodLastHour),
                new NameItem(4, l.PeriodLastDay),
                new NameItem(5, l.PeriodLastWeek),
                new NameItem(6, l.PeriodLastMonth),
                new NameItem(9, l.PeriodPrevHour),
                new NameItem(10, l.PeriodPrevDay),
                new NameItem(11, l.PeriodPrevWeek),
                new NameItem(14, l.PeriodPrevDecade),
                new NameItem(12, l.PeriodPrevMonth)
            };
        }
    }
}
