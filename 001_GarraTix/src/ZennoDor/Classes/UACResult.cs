namespace ZennoDor.Classes
{
	/// <summary>
	/// The outcome of a file operation done through an elevated (UAC) copy of the program; it is
	/// also that copy's exit code.
	/// </summary>
	public enum UACResult
	{
		Success,
		ElevationSuccess,
		UACDeclined,
		ToolMissed,
		Yes,
		Failed
	}
}
