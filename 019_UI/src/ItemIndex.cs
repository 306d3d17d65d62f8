/// <summary>
/// Holds one integer position, set by the constructor and still writable afterward.
/// </summary>
internal class ItemIndex
{
	internal int Position;

	internal ItemIndex(int position)
	{
		Position = position;
	}
}
