/*
 * Pairs a ColorType value with a translatable group and description, and the constructor leaves
 * Color at zero until it is set.
 */
using ZennoDor.Modules.TripsSelector;

namespace ZennoDor.UI.Modules.TripsSelector;

public sealed class ColorItem
{
	[GarraTix.Translatable]
	public string Group { get; set; }

	[GarraTix.Translatable]
	public string Description   { get; set; }

	public int Color { get; set; }

	public ModComSettings.ColorType Value;

	public ColorItem(string Group, string Description, ModComSettings.ColorType Value)
	{
		this.Group = Group;
		this.Description = Description;
		this.Value       = Value;
	}
}
