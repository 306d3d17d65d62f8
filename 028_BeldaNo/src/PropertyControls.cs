/*
 * Common module settings for the property card. They hold a name, the tree of control items, raw
 * layout bytes, a scheme flag and the element type the card applies to. PropertyCard reads ApplyTo
 * to decide which element type receives an ElmIndSettings.
 */
using GarraTix;

namespace BeldaNo;

public class PropertyControls : IAutoGRAPHSettings
{
	private string name_Field;

	private PropertyControlItem[] controls_Field;

	private byte[] layout_Field;

	private bool saveToScheme_Field;

	private ElementType applyTo_Field;

	string[] IAutoGRAPHSettings.Descriptions => ["Manages device object information in Property Card"];

	public string name
	{
		get => name_Field;

		set => name_Field = value;
	}

	public PropertyControlItem[] Controls
	{
		get => controls_Field;

		set => controls_Field = value;
	}

	public byte[] Layout
	{
		get => layout_Field;

		set => layout_Field = value;
	}

	public bool SaveToScheme
	{
		get => saveToScheme_Field;

		set => saveToScheme_Field = value;
	}

	/// <summary>
	/// Holds a single element type, so the card's element-level settings apply to one list at a
	/// time.
	/// </summary>
	public ElementType ApplyTo
	{
		get => applyTo_Field;

		set => applyTo_Field = value;
	}
}
