using System;
using GarraTix;

namespace ZennoDor.Classes
{
    /// <summary>
    /// The elements of one kind in a scheme, found by their id.
    /// </summary>
    public interface IElements
    {
        bool TryGetElement(Guid id, out GroupOrElementInfo element);
    }
}
