/*
 * Describes one property control shown on the card. It holds a caption, a property type and name,
 * a tooltip, display flags and a decimal min and max. It also holds an array of fixed sub-items
 * and an array of nested child items of the same type, so controls form a tree. Nothing here
 * checks that min is at most max or that the arrays are non-null.
 */
using GarraTix;

namespace BeldaNo;

public class PropertyControlItem
{
	private string name_Field;

	private string caption_Field;

	private PropType propertyType_Field;

	private string propertyName_Field;

	private string toolTip_Field;

	private bool isHidden_Field;

	private bool isfloat_Field;

	private bool isbold_Field;

	private decimal min_Field;

	private decimal max_Field;

	/// <summary>
	/// Entries are value and caption pairs; the array may be null when a control has no fixed
	/// choices.
	/// </summary>
	private PropertyControlSubItem[] subItems_Field;

	/// <summary>
	/// Recursive nesting with no depth or cycle check, so code that walks this tree must handle
	/// null arrays.
	/// </summary>
	private PropertyControlItem[] childItems_Field;

	public string name
	{
		get => name_Field;

		set => name_Field = value;
	}

	public string caption
	{
		get => caption_Field;

		set => caption_Field = value;
	}

	public PropType propertyType
	{
		get => propertyType_Field;

		set => propertyType_Field = value;
	}

	public string propertyName
	{
		get => propertyName_Field;

		set => propertyName_Field = value;
	}

	public string toolTip
	{
		get => toolTip_Field;

		set => toolTip_Field = value;
	}

	public bool IsHidden
	{
		get => isHidden_Field;

		set => isHidden_Field = value;
	}

	public bool isfloat
	{
		get => isfloat_Field;

		set => isfloat_Field = value;
	}

	public bool isbold
	{
		get => isbold_Field;

		set => isbold_Field = value;
	}

	public decimal min
	{
		get => min_Field;

		set => min_Field = value;
	}

	public decimal max
	{
		get => max_Field;

		set => max_Field = value;
	}

	public PropertyControlSubItem[] subItems
	{
		get => subItems_Field;

		set => subItems_Field = value;
	}

	public PropertyControlItem[] childItems
	{
		get => childItems_Field;

		set => childItems_Field = value;
	}
}
