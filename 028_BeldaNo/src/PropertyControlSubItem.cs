/*
 * Pairs an integer value with a caption, forming one entry of a control item's subItems.
 */
namespace BeldaNo;

public class PropertyControlSubItem
{
	private int value_Field;

	private string caption_Field;

	public int Value
	{
		get => value_Field;

		set => value_Field = value;
	}

	public string Caption
	{
		get => caption_Field;

		set => caption_Field = value;
	}
}
