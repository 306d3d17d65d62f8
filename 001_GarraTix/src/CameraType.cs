namespace GarraTix
{
	/// <summary>
	/// What a device's camera is asked to capture.
	/// </summary>
	public enum CameraType
	{
		Photo,
		Screen
	}
}
