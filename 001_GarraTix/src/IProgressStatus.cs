namespace GarraTix
{
	/// <summary>
	/// Where long work (loading or saving a scheme) shows how far it got.
	/// </summary>
	public interface IProgressStatus
	{
		int Value { get; set; }

		/// <summary>
		/// Shows the progress from any thread.
		/// </summary>
		void SafeProgress(int value);
	}
}
