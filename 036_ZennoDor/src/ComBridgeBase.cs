/// <summary>
/// The base of the program's COM proxy objects (ComObjectProxy): it is in no file and its callers use none of its
/// members, so it holds none.
/// </summary>
internal class ComBridgeBase
{
}
