/// <summary>
/// A plain pair of ints with no rule linking First and Second.
/// </summary>
internal struct IndexPair
{
	public int First;

	public int Second;
}
