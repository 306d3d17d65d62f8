using System;

namespace GarraTix
{
	/// <summary>
	/// The state a report over several devices passes to its progress callback: the shell and the device being
	/// worked on, how many devices there are and how many are done; the report panels show it as one bar.
	/// </summary>
	public class GroupReportProgressInfo
	{
		public readonly IZennoDor shellProvider;
		public readonly Guid guid;
		public int all;
		public int completed;

		public GroupReportProgressInfo(IZennoDor shellProvider)
		{
			this.shellProvider = shellProvider;
		}

		// The state of the group while the device guid is worked on.
		public GroupReportProgressInfo(GroupReportProgressInfo source, Guid guid)
		{
			shellProvider = source.shellProvider;
			all = source.all;
			completed = source.completed;
			this.guid = guid;
		}

		// The bar position (0..maximum) of the whole group when the current device is percent done.
		public int getProgressPosition(int percent, int maximum)
		{
			if (all <= 0)
				return percent * maximum / 100;
			long position = ((long)completed * 100 + percent) * maximum / (100L * all);
			return (int)Math.Max(0, Math.Min(maximum, position));
		}
	}
}
