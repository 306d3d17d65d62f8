namespace ZennoDor.UI.Modules.ViewersPlayer
{
	/// <summary>
	/// Which way the player steps while a step button is held: none (plain playback), back or forward.
	/// </summary>
	internal enum StepDirection
	{
		None,
		Backward,
		Forward
	}
}
