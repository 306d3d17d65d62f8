/*
 * Declares internal building blocks for per-element array work. Delegates take an Array with an
 * index or index range, and create operators, modify, accumulate, check, compare, reset,
 * decompress, read keys or write values. Alongside them sit a generic item filter, a four-step
 * selection mode and small structs for index ranges, geographic points and grid cells.
 */
using System;
using System.IO;
using GarraTix;

internal struct ArrayRange
{
    public int StartIndex;
    public int EndIndex;
}

internal delegate BaseOperator OperatorCreator(Array array);

internal delegate object ArrayModifier(Array array, object source, int index);

internal delegate void ArrayAccumulator(Array source, Array destination, int index);

/// <summary>
/// Same as ArrayModifier, except that it also takes a lower and an upper limit as nullable doubles.
/// </summary>
internal delegate object ArrayLimitedModifier(Array array, object source, double? minValue, double? maxValue, int index);

internal delegate void ArrayLimitedAccumulator(Array source, Array destination, double? minValue, double? maxValue, int index);

internal delegate double ArrayRateGetter(Array array, object weights, int firstIndex, int lastIndex, DateTime[] times);

internal delegate void DataSmoother(Array array, int firstIndex, int lastIndex, DataArrays arrays, bool flag);

internal delegate bool ArrayChecker(Array array, int index);

internal delegate bool ArrayComparer(Array array, int index, object value);

internal delegate void ArrayDecompressor(Array array, byte[] data, DateTime[] times, ValueUpdateType[] updated, PackageUpdate update);

internal delegate void ArrayResetter(Array array, int index);

internal delegate object DefaultValueCreator();

internal delegate object ArrayKeyGetter(Array array, int index);

internal delegate bool ArrayKeyComparer(Array array, int index, object value);

internal delegate void ArrayValueWriter(Array array, int index, BinaryWriter writer);

internal interface IItemFilter<T>
{
    bool Accepts(T item);
}

internal enum SelectionMode
{
    Single,
    Double,
    Triple,
    Quad
}

/// <summary>
/// Coordinates and the separate Latitude and Longitude are independent fields, so nothing in this
/// struct keeps them in step.
/// </summary>
internal struct GeoPoint
{
    public Coordinates Coordinates;
    public double Latitude;
    public double Longitude;
}

internal struct CellPosition
{
    public int Row;
    public int Column;
}
