/// <summary>
/// Empty class with no members, carrying no state or behaviour.
/// </summary>
class PlaceholderState
{
}
