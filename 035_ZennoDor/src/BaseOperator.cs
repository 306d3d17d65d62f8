using System;

/// <summary>
/// Reads and writes the items of a typed array (bool[], double[], DateTime[]...) as objects, so
/// that code that knows a parameter's type only by its ReturnType can move its values.
/// </summary>
internal abstract class BaseOperator
{
    public abstract object get(int index);

    public object GetValue(int index) => get(index);

    public abstract void set(object value, int index);

    /// <summary>Sets item index to item sourceIndex of source (an array of the same type).</summary>
    public abstract void setFrom(Array source, int sourceIndex, int index);
}

/// <summary>The BaseOperator of a T[].</summary>
internal sealed class ArrayOperator<T> : BaseOperator
{
    private readonly T[] array;

    public ArrayOperator(Array array)
    {
        this.array = (T[])array;
    }

    public override object get(int index) => array[index];

    public override void set(object value, int index) => array[index] = (T)value;

    public override void setFrom(Array source, int sourceIndex, int index) => array[index] = ((T[])source)[sourceIndex];
}
