/*
 * Orders rule targets by vrn, case-insensitively, after putting entries without data last; equal
 * vrn values fall back to the name comparer's order.
 */
using Map.Extensions.Builders;

using System;

namespace Map.Extensions.Models
{
    internal class MRuleTargetComparerVRN : MRuleTargetComparerName
    {
        public override int Compare(MRuleTargetEx x, MRuleTargetEx y)
        {
            if ((x == null) || (y == null))
            {
                return 0;
            }
            if ((x.data == null) && (y.data != null))
            {
                return 1;
            }
            if ((x.data != null) && (y.data == null))
            {
                return -1;
            }
            // When both data are null, both vrn values are null and compare equal, so the base
            // order decides.
            int t = String.Compare(x.data?.vrn, y.data?.vrn, true, System.Globalization.CultureInfo.InvariantCulture);
            if (t != 0)
            {
                return t;
            }
            return base.Compare(x, y);
        }
    }
}
