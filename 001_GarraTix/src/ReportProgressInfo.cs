namespace GarraTix
{
	/// <summary>
	/// The progress of a report over several steps (one per vehicle): the steps in all and done, the
	/// stages the current step runs and those it has done. getPercent turns the current stage's
	/// percent into the percent of the whole report.
	/// </summary>
	public class ReportProgressInfo
	{
		public IZennoDor shellProvider;

		public int stepsAll = 1;

		public int stepCompleted;

		public ReportOperations all;

		public ReportOperations completed;

		public ReportProgressInfo(IZennoDor shellProvider)
		{
			this.shellProvider = shellProvider;
		}

		public ReportProgressInfo(ReportProgressInfo source)
		{
			shellProvider = source.shellProvider;
			stepsAll = source.stepsAll;
			stepCompleted = source.stepCompleted;
			all = source.all;
			completed = source.completed;
		}

		public int getPercent(int percent)
		{
			int stages = Count(all);
			int stepPercent = stages == 0 ? percent : (Count(completed & all) * 100 + percent) / stages;
			int result = stepsAll <= 0 ? stepPercent : (stepCompleted * 100 + stepPercent) / stepsAll;
			return result < 0 ? 0 : result > 100 ? 100 : result;
		}

		private static int Count(ReportOperations operations)
		{
			int count = 0;
			for (int bits = (int)operations; bits != 0; bits &= bits - 1)
				count++;
			return count;
		}
	}
}
