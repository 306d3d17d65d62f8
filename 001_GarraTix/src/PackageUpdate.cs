namespace GarraTix
{
	/// <summary>
	/// When the values a device sends in packages are brought up to date.
	/// </summary>
	public enum PackageUpdate
	{
		EveryPackage,
		FilterChanged,
		FrameClosed,
		SameAsSource,
		AtCompletion,
		AtBeginning,
		First,
		Last,
		Immediate,
		Retrospect
	}
}
