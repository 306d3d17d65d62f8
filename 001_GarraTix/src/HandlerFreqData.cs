namespace GarraTix
{
	/// <summary>
	/// The frequency samples of one counter channel: at which record each sample was read and its
	/// value, with one closing slot at the end, and whether the channel indicates idling.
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
