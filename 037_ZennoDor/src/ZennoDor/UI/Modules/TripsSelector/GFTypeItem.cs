/*
 * Holds a nullable integer value and its display text, copied from a lookup item at construction,
 * and both stay settable afterwards.
 */
namespace ZennoDor.UI.Modules.TripsSelector;

using GarraTix;
using System;

public sealed class GFTypeItem
{
	#region Variables

	int? _value;
	string _display;

	#endregion

	#region Properties

	public int? Value { get { return _value; } set { _value = value; } }
	public string Display { get { return _display; } set { _display = value; } }

	#endregion

	#region Constructors

	public GFTypeItem(LookUpEditItem item)
	{
		// Convert.ToInt32 throws if item.Value cannot be converted, and turns a null into 0, so
		// Value is never null right after construction.
		Value = Convert.ToInt32(item.Value);
		Display = item.Display;
	}

	#endregion
}
