/*
 * Maps a sort type to a new comparer for rule targets; any other sort type throws
 * NotSupportedException.
 */
using DBLayer;
using Map.Extensions.Builders;

using System;
using System.Collections.Generic;

namespace Map.Extensions.Models
{
    public static class MRuleTargetFactory
    {
		public static IComparer<MRuleTargetEx> GetComparer(SortType sortType)
		{
			switch (sortType)
			{
				case SortType.Name:
					return new MRuleTargetComparerName();
				case SortType.Serial:
					return new MRuleTargetComparerSerial();
				case SortType.VRN:
					return new MRuleTargetComparerVRN();
				default:
					throw new NotSupportedException($"SortType not supported: {sortType}");
			}
		}
    }
}
