/*
 * Orders rule targets case-insensitively by text, then places entries with data before those
 * without, then compares vrn. A null argument compares equal to anything.
 */
using Map.Extensions.Builders;

using System.Collections.Generic;

namespace Map.Extensions.Models
{
	internal class MRuleTargetComparerName : IComparer<MRuleTargetEx>
	{
		public virtual int Compare(MRuleTargetEx x, MRuleTargetEx y)
		{
			if (x == null || y == null)
			{
				return 0;
			}
			int num = string.Compare(x.text, y.text, ignoreCase: true, System.Globalization.CultureInfo.InvariantCulture);
			if (num != 0)
			{
				return num;
			}
			if (x.data == null && y.data != null)
			{
				return 1;
			}
			if (x.data != null && y.data == null)
			{
				return -1;
			}
			return string.Compare(x.data?.vrn, y.data?.vrn, ignoreCase: true, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
