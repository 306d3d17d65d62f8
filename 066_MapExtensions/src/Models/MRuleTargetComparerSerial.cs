using Map.Extensions.Builders;

namespace Map.Extensions.Models
{
	internal class MRuleTargetComparerSerial : MRuleTargetComparerName
	{
		/// <summary>
		/// Entries without data go last; equal serials fall back to the name order. When either
		/// serial is null, the entry without a serial sorts last.
		/// </summary>
		public override int Compare(MRuleTargetEx x, MRuleTargetEx y)
		{
			if (x == null || y == null)
			{
				return 0;
			}
			if (x.data == null && y.data != null)
			{
				return 1;
			}
			if (x.data != null && y.data == null)
			{
				return -1;
			}
			if (x.data == null || y.data == null)
			{
				return 0;
			}
			int? serial = x.data.serial;
			int? serial2 = y.data.serial;
			if (serial == serial2)
			{
				return base.Compare(x, y);
			}
			serial2 = x.data.serial;
			serial = y.data.serial;
			if (!serial2.HasValue)
			{
				return 1;
			}
			if (!serial.HasValue)
			{
				return -1;
			}
			if (!(serial2 < serial))
			{
				return 1;
			}
			return -1;
		}
	}
}
