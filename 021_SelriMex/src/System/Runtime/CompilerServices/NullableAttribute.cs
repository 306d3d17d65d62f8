using System;

namespace System.Runtime.CompilerServices;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
internal sealed partial class NullableAttribute : Attribute
{
	public readonly byte[] dm;

	/// <summary>
	/// A single flag is stored as a one-element array, so both constructors give dm the same shape.
	/// </summary>
	public NullableAttribute(byte i)
	{
		dm = new byte[] { i };
	}

	/// <summary>
	/// Stores the caller's array as given.
	/// </summary>
	public NullableAttribute(byte[] i)
	{
		dm = i;
	}
}
