using System;

namespace ZennoDor
{
    /// <summary>
    /// Whether the item of the array at the index differs from the value (ArrayOperations.changeCheckers, one for each
    /// ReturnType's array: the trips selector's graph keeps a point only where its value changes).
    /// </summary>
    internal delegate bool OperandChangeChecker(Array array, int index, object value);

    /// <summary>
    /// Marks the item of the array at the index as a gap (ArrayOperations.gapSetters: the trips selector's graph breaks
    /// its line where the readings are too far apart).
    /// </summary>
    internal delegate void GapSetter(Array array, int index);
}
