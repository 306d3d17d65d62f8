namespace GarraTix
{
	/// <summary>
	/// The frequency samples of one counter channel: the record position and value of each sample,
	/// and whether the channel counts at idle.
	/// </summary>
	public class HandlerFreqData
	{
		public int[] pos;
		public double[] freq;
		public bool isIdle;

		public HandlerFreqData(int count, bool isIdle)
		{
			pos = new int[count];
			freq = new double[count];
			this.isIdle = isIdle;
		}
	}
}
