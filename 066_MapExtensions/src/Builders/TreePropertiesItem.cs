/*
 * Node data for the client tree: a serial number and a registration number that defaults to empty,
 * plus a check state in the checkable form.
 */
using GarraTix;

namespace Map.Extensions.Builders
{
	public class TreePropertiesItem
	{
		public int? serial { get; set; }
		public string vrn { get; set; } = "";
	}
	public class TreePropertiesItemCheckable : TreePropertiesItem
	{
		public bool state { get; set; }
		public TreePropertiesItemCheckable()
		{
		}
		public TreePropertiesItemCheckable(bool state) : base()
		{
			this.state = state;
		}
	}
}
