/// <summary>
/// How an edit changed a geo object, so that undo can reverse it.
/// </summary>
internal enum EditKind
{
    Added,
    Modified,
    Removed,
}
