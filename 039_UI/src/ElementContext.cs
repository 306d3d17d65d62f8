/*
 * Bundles a settings object, message, group info and element index, all fixed at construction,
 * with a flag and three integers that other code can change later.
 */
using GarraTix;
using AutoGRAPHSkywave;

internal sealed class ElementContext
{
    internal readonly GrpComSettings Settings;
    internal readonly MessageItem Message;
    internal readonly GroupOrElementInfo GroupInfo;
    internal readonly int ElementIndex;
    /// <summary>
    /// The constructor never sets these four, so they start as false and zero.
    /// </summary>
    internal bool IsDirty;
    internal int Level;
    internal int Offset;
    internal int Mode;

    internal ElementContext(GrpComSettings settings, MessageItem message, GroupOrElementInfo groupInfo, int elementIndex)
    {
        Settings = settings;
        Message = message;
        GroupInfo = groupInfo;
        ElementIndex = elementIndex;
    }
}
